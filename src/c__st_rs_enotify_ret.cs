/*
 * Holds a PowerBuilder structure of 71 fields: strings, longs, decimals, datetimes, one boolean
 * and 14 unbounded arrays. It converts between the typed object and a flat PBUnboundedAnyArray.
 * ToUnboundedAnyArray writes the fields in one fixed order, and the explicit operator reads them
 * back by position 1 to 71 in that same order, so the two are a matched pair. Clone produces a
 * separate copy of all 71 fields. Any field added, removed or reordered must be changed in the
 * same position in Clone, the operator, ToUnboundedAnyArray and the declarations, or the
 * positional mapping silently shifts.
 */
using Sybase.PowerBuilder;

/// <summary>
/// The attribute marks this class as a Structure-kind group named st_rs_enotify_ret.
/// </summary>
[PBGroupAttribute("st_rs_enotify_ret", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__st_rs_enotify_ret : PBStructure
{
	/// <summary>
	/// Casting the result of base.Clone() requires that call to return an object whose runtime type
	/// is this class, otherwise the cast throws InvalidCastException. Every field is then
	/// reassigned from this instance so the copy carries the same values.
	/// </summary>
	public override object Clone() {
		c__st_rs_enotify_ret r = (c__st_rs_enotify_ret)base.Clone();
		// Scalar fields are assigned directly, while each of the 14 array fields goes through its
		// own Clone, so the copy is not handed the very array objects this instance holds.
		r.s_req_id = this.s_req_id;
		r.s_act_id = this.s_act_id;
		r.s_event_no = this.s_event_no;
		r.s_event_name = this.s_event_name;
		r.s_msg_cmgr = this.s_msg_cmgr;
		r.s_msg_from = this.s_msg_from;
		r.s_msg_to = this.s_msg_to;
		r.s_msg_title = this.s_msg_title;
		r.s_msg_body_1 = this.s_msg_body_1;
		r.s_msg_body_2 = this.s_msg_body_2;
		r.s_msg_body_3 = this.s_msg_body_3;
		r.s_to_cmgr = this.s_to_cmgr;
		r.s_to_vip = this.s_to_vip;
		r.s_to_iparty = this.s_to_iparty;
		r.s_to_a_offr = this.s_to_a_offr;
		r.s_to_r_offr = this.s_to_r_offr;
		r.s_to_i_offr = this.s_to_i_offr;
		r.s_fld_name = this.s_fld_name;
		r.s_return = this.s_return;
		r.s_current_txt = this.s_current_txt;
		r.s_new_txt = this.s_new_txt;
		r.s_msg_comment = this.s_msg_comment;
		r.s_start = this.s_start;
		r.s_end = this.s_end;
		r.s_from = this.s_from;
		r.s_data = this.s_data;
		r.s_key_id = this.s_key_id;
		r.s_officer = this.s_officer;
		r.s_text = this.s_text;
		r.s_name_id = this.s_name_id;
		r.s_service = this.s_service;
		r.s_request = this.s_request;
		r.s_function = this.s_function;
		// Each array field must be non-null at this point, because calling Clone on a null field
		// throws NullReferenceException. The field initializers avoid this for a freshly built
		// instance, but the fields are public and can be set to null.
		r.s_t_array = (PBUnboundedStringArray)s_t_array.Clone();
		r.s_n_array = (PBUnboundedDecimalArray)s_n_array.Clone();
		r.s_raw_text = this.s_raw_text;
		r.s_number = this.s_number;
		r.s_actv_id = this.s_actv_id;
		r.s_f_dt = this.s_f_dt;
		r.s_t_dt = this.s_t_dt;
		r.s_reqs = (PBUnboundedDecimalArray)s_reqs.Clone();
		r.s_gtitle = this.s_gtitle;
		r.s_vtitle = (PBUnboundedStringArray)s_vtitle.Clone();
		r.s_new_ind = this.s_new_ind;
		r.s_dt = this.s_dt;
		r.s_notify_id = this.s_notify_id;
		r.s_doc_id = this.s_doc_id;
		r.s_cust_id = this.s_cust_id;
		r.s_retain = this.s_retain;
		r.s_priority = this.s_priority;
		r.s_case_creation = this.s_case_creation;
		r.s_new_act_id = this.s_new_act_id;
		r.s_other_offrs = (PBUnboundedStringArray)s_other_offrs.Clone();
		r.s_other_offrs_type = (PBUnboundedStringArray)s_other_offrs_type.Clone();
		r.s_emails = (PBUnboundedStringArray)s_emails.Clone();
		r.s_t_array2 = (PBUnboundedStringArray)s_t_array2.Clone();
		r.s_cc_type = (PBUnboundedStringArray)s_cc_type.Clone();
		r.s_to_type = (PBUnboundedStringArray)s_to_type.Clone();
		r.s_off_type = this.s_off_type;
		r.s_vip = this.s_vip;
		r.s_send_id = this.s_send_id;
		r.s_sent_by = this.s_sent_by;
		r.s_officer_name = this.s_officer_name;
		r.s_actn_reqd = this.s_actn_reqd;
		r.s_email_type = this.s_email_type;
		r.s_t_array3 = (PBUnboundedStringArray)s_t_array3.Clone();
		r.s_t_array4 = (PBUnboundedStringArray)s_t_array4.Clone();
		r.s_multiple = this.s_multiple;
		r.s_t_array5 = (PBUnboundedStringArray)s_t_array5.Clone();
		r.s_attach = this.s_attach;
		r.s_t_array6 = (PBUnboundedStringArray)s_t_array6.Clone();
		return r;
	}
	/// <summary>
	/// Accepts either of two forms inside a PBAny. When it holds an unbounded array, the array is
	/// taken as the flat positional layout written by ToUnboundedAnyArray and rebuilt field by
	/// field. Any other value must already be an instance of this structure.
	/// </summary>
	public static explicit operator c__st_rs_enotify_ret(PBAny v) {
		if (v.Value is PBUnboundedArray) {
			// The value is first viewed as a PBArray, then narrowed to PBUnboundedArray, so that
			// the 1-based indexer used below is available.
			PBUnboundedArray pbarray = (PBUnboundedArray)(PBArray)v;
			// A new instance is filled rather than one reused, so the result shares no structure
			// object with the caller.
			c__st_rs_enotify_ret pbstruct = new c__st_rs_enotify_ret();
			// Position k maps to the k-th field in declaration order. For example, element 1
			// becomes s_req_id and must hold a decimal, and element 3 becomes s_event_no and must
			// hold a long. An element of the wrong type makes that cast fail, and the conversion
			// stops there.
			pbstruct.s_req_id = (PBDecimal)(PBAny)pbarray[1];
			pbstruct.s_act_id = (PBDecimal)(PBAny)pbarray[2];
			pbstruct.s_event_no = (PBLong)(PBAny)pbarray[3];
			pbstruct.s_event_name = (PBString)(PBAny)pbarray[4];
			pbstruct.s_msg_cmgr = (PBString)(PBAny)pbarray[5];
			pbstruct.s_msg_from = (PBString)(PBAny)pbarray[6];
			pbstruct.s_msg_to = (PBString)(PBAny)pbarray[7];
			pbstruct.s_msg_title = (PBString)(PBAny)pbarray[8];
			pbstruct.s_msg_body_1 = (PBString)(PBAny)pbarray[9];
			pbstruct.s_msg_body_2 = (PBString)(PBAny)pbarray[10];
			pbstruct.s_msg_body_3 = (PBString)(PBAny)pbarray[11];
			pbstruct.s_to_cmgr = (PBString)(PBAny)pbarray[12];
			pbstruct.s_to_vip = (PBString)(PBAny)pbarray[13];
			pbstruct.s_to_iparty = (PBString)(PBAny)pbarray[14];
			pbstruct.s_to_a_offr = (PBString)(PBAny)pbarray[15];
			pbstruct.s_to_r_offr = (PBString)(PBAny)pbarray[16];
			pbstruct.s_to_i_offr = (PBString)(PBAny)pbarray[17];
			pbstruct.s_fld_name = (PBString)(PBAny)pbarray[18];
			pbstruct.s_return = (PBString)(PBAny)pbarray[19];
			pbstruct.s_current_txt = (PBString)(PBAny)pbarray[20];
			pbstruct.s_new_txt = (PBString)(PBAny)pbarray[21];
			pbstruct.s_msg_comment = (PBString)(PBAny)pbarray[22];
			pbstruct.s_start = (PBLong)(PBAny)pbarray[23];
			pbstruct.s_end = (PBLong)(PBAny)pbarray[24];
			pbstruct.s_from = (PBLong)(PBAny)pbarray[25];
			pbstruct.s_data = (PBString)(PBAny)pbarray[26];
			pbstruct.s_key_id = (PBDecimal)(PBAny)pbarray[27];
			pbstruct.s_officer = (PBString)(PBAny)pbarray[28];
			pbstruct.s_text = (PBString)(PBAny)pbarray[29];
			pbstruct.s_name_id = (PBDecimal)(PBAny)pbarray[30];
			pbstruct.s_service = (PBString)(PBAny)pbarray[31];
			pbstruct.s_request = (PBString)(PBAny)pbarray[32];
			pbstruct.s_function = (PBString)(PBAny)pbarray[33];
			// Array fields are read through PBArray before narrowing to the concrete array type.
			// Element 34 must therefore hold a string array and element 35 a decimal array,
			// matching how ToUnboundedAnyArray stores each array as a single element.
			pbstruct.s_t_array = (PBUnboundedStringArray)(PBArray)(PBAny)pbarray[34];
			pbstruct.s_n_array = (PBUnboundedDecimalArray)(PBArray)(PBAny)pbarray[35];
			pbstruct.s_raw_text = (PBString)(PBAny)pbarray[36];
			pbstruct.s_number = (PBDecimal)(PBAny)pbarray[37];
			pbstruct.s_actv_id = (PBDecimal)(PBAny)pbarray[38];
			// Elements 39 and 40, and later 45, must hold datetimes, because these are the only
			// PBDateTime fields.
			pbstruct.s_f_dt = (PBDateTime)(PBAny)pbarray[39];
			pbstruct.s_t_dt = (PBDateTime)(PBAny)pbarray[40];
			pbstruct.s_reqs = (PBUnboundedDecimalArray)(PBArray)(PBAny)pbarray[41];
			pbstruct.s_gtitle = (PBString)(PBAny)pbarray[42];
			pbstruct.s_vtitle = (PBUnboundedStringArray)(PBArray)(PBAny)pbarray[43];
			pbstruct.s_new_ind = (PBString)(PBAny)pbarray[44];
			pbstruct.s_dt = (PBDateTime)(PBAny)pbarray[45];
			pbstruct.s_notify_id = (PBDecimal)(PBAny)pbarray[46];
			pbstruct.s_doc_id = (PBDecimal)(PBAny)pbarray[47];
			pbstruct.s_cust_id = (PBDecimal)(PBAny)pbarray[48];
			pbstruct.s_retain = (PBString)(PBAny)pbarray[49];
			pbstruct.s_priority = (PBString)(PBAny)pbarray[50];
			pbstruct.s_case_creation = (PBString)(PBAny)pbarray[51];
			pbstruct.s_new_act_id = (PBLong)(PBAny)pbarray[52];
			pbstruct.s_other_offrs = (PBUnboundedStringArray)(PBArray)(PBAny)pbarray[53];
			pbstruct.s_other_offrs_type = (PBUnboundedStringArray)(PBArray)(PBAny)pbarray[54];
			pbstruct.s_emails = (PBUnboundedStringArray)(PBArray)(PBAny)pbarray[55];
			pbstruct.s_t_array2 = (PBUnboundedStringArray)(PBArray)(PBAny)pbarray[56];
			pbstruct.s_cc_type = (PBUnboundedStringArray)(PBArray)(PBAny)pbarray[57];
			pbstruct.s_to_type = (PBUnboundedStringArray)(PBArray)(PBAny)pbarray[58];
			pbstruct.s_off_type = (PBString)(PBAny)pbarray[59];
			pbstruct.s_vip = (PBLong)(PBAny)pbarray[60];
			pbstruct.s_send_id = (PBLong)(PBAny)pbarray[61];
			pbstruct.s_sent_by = (PBString)(PBAny)pbarray[62];
			pbstruct.s_officer_name = (PBString)(PBAny)pbarray[63];
			pbstruct.s_actn_reqd = (PBDecimal)(PBAny)pbarray[64];
			pbstruct.s_email_type = (PBString)(PBAny)pbarray[65];
			pbstruct.s_t_array3 = (PBUnboundedStringArray)(PBArray)(PBAny)pbarray[66];
			pbstruct.s_t_array4 = (PBUnboundedStringArray)(PBArray)(PBAny)pbarray[67];
			pbstruct.s_multiple = (PBString)(PBAny)pbarray[68];
			pbstruct.s_t_array5 = (PBUnboundedStringArray)(PBArray)(PBAny)pbarray[69];
			// Element 70 is the only boolean in the layout. Anything other than a PBBoolean there
			// makes this cast fail.
			pbstruct.s_attach = (PBBoolean)(PBAny)pbarray[70];
			pbstruct.s_t_array6 = (PBUnboundedStringArray)(PBArray)(PBAny)pbarray[71];
			return pbstruct;
		}
		// This is the non-array path. A PBAny holding anything other than an unbounded array or
		// this structure type fails here with InvalidCastException.
		return (c__st_rs_enotify_ret)v.Value;
	}
	/// <summary>
	/// Flattens the structure into a new PBUnboundedAnyArray with one PBAny per field, 71 in all,
	/// in exactly the index order the explicit operator expects. The pair therefore round-trips:
	/// flattening, wrapping the result in a PBAny and casting it back restores every field to the
	/// same position.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		// The first Add lands at position 1, which is why the explicit operator reads s_req_id
		// from pbarray[1] rather than pbarray[0].
		result.Add(new PBAny(this.s_req_id));
		result.Add(new PBAny(this.s_act_id));
		result.Add(new PBAny(this.s_event_no));
		result.Add(new PBAny(this.s_event_name));
		result.Add(new PBAny(this.s_msg_cmgr));
		result.Add(new PBAny(this.s_msg_from));
		result.Add(new PBAny(this.s_msg_to));
		result.Add(new PBAny(this.s_msg_title));
		result.Add(new PBAny(this.s_msg_body_1));
		result.Add(new PBAny(this.s_msg_body_2));
		result.Add(new PBAny(this.s_msg_body_3));
		result.Add(new PBAny(this.s_to_cmgr));
		result.Add(new PBAny(this.s_to_vip));
		result.Add(new PBAny(this.s_to_iparty));
		result.Add(new PBAny(this.s_to_a_offr));
		result.Add(new PBAny(this.s_to_r_offr));
		result.Add(new PBAny(this.s_to_i_offr));
		result.Add(new PBAny(this.s_fld_name));
		result.Add(new PBAny(this.s_return));
		result.Add(new PBAny(this.s_current_txt));
		result.Add(new PBAny(this.s_new_txt));
		result.Add(new PBAny(this.s_msg_comment));
		result.Add(new PBAny(this.s_start));
		result.Add(new PBAny(this.s_end));
		result.Add(new PBAny(this.s_from));
		result.Add(new PBAny(this.s_data));
		result.Add(new PBAny(this.s_key_id));
		result.Add(new PBAny(this.s_officer));
		result.Add(new PBAny(this.s_text));
		result.Add(new PBAny(this.s_name_id));
		result.Add(new PBAny(this.s_service));
		result.Add(new PBAny(this.s_request));
		result.Add(new PBAny(this.s_function));
		// An array field is wrapped whole as one PBAny element, not spread out. The flat result
		// stays 71 elements long however many entries s_t_array or the other arrays hold, and
		// element 34 is itself an array.
		result.Add(new PBAny(this.s_t_array));
		result.Add(new PBAny(this.s_n_array));
		result.Add(new PBAny(this.s_raw_text));
		result.Add(new PBAny(this.s_number));
		result.Add(new PBAny(this.s_actv_id));
		result.Add(new PBAny(this.s_f_dt));
		result.Add(new PBAny(this.s_t_dt));
		result.Add(new PBAny(this.s_reqs));
		result.Add(new PBAny(this.s_gtitle));
		result.Add(new PBAny(this.s_vtitle));
		result.Add(new PBAny(this.s_new_ind));
		result.Add(new PBAny(this.s_dt));
		result.Add(new PBAny(this.s_notify_id));
		result.Add(new PBAny(this.s_doc_id));
		result.Add(new PBAny(this.s_cust_id));
		result.Add(new PBAny(this.s_retain));
		result.Add(new PBAny(this.s_priority));
		result.Add(new PBAny(this.s_case_creation));
		result.Add(new PBAny(this.s_new_act_id));
		result.Add(new PBAny(this.s_other_offrs));
		result.Add(new PBAny(this.s_other_offrs_type));
		result.Add(new PBAny(this.s_emails));
		result.Add(new PBAny(this.s_t_array2));
		result.Add(new PBAny(this.s_cc_type));
		result.Add(new PBAny(this.s_to_type));
		result.Add(new PBAny(this.s_off_type));
		result.Add(new PBAny(this.s_vip));
		result.Add(new PBAny(this.s_send_id));
		result.Add(new PBAny(this.s_sent_by));
		result.Add(new PBAny(this.s_officer_name));
		result.Add(new PBAny(this.s_actn_reqd));
		result.Add(new PBAny(this.s_email_type));
		result.Add(new PBAny(this.s_t_array3));
		result.Add(new PBAny(this.s_t_array4));
		result.Add(new PBAny(this.s_multiple));
		result.Add(new PBAny(this.s_t_array5));
		// s_attach occupies position 70, and s_t_array6 below closes the layout at 71.
		result.Add(new PBAny(this.s_attach));
		result.Add(new PBAny(this.s_t_array6));
		return result;
	}
	/// <summary>
	/// Decimal fields start at an explicit PBDecimal of 0, while string, long, datetime and boolean
	/// fields use their type's DefaultValue.
	/// </summary>
	public PBDecimal s_req_id = new PBDecimal(0);
	public PBDecimal s_act_id = new PBDecimal(0);
	public PBLong s_event_no = PBLong.DefaultValue;
	public PBString s_event_name = PBString.DefaultValue;
	public PBString s_msg_cmgr = PBString.DefaultValue;
	public PBString s_msg_from = PBString.DefaultValue;
	public PBString s_msg_to = PBString.DefaultValue;
	public PBString s_msg_title = PBString.DefaultValue;
	public PBString s_msg_body_1 = PBString.DefaultValue;
	public PBString s_msg_body_2 = PBString.DefaultValue;
	public PBString s_msg_body_3 = PBString.DefaultValue;
	public PBString s_to_cmgr = PBString.DefaultValue;
	public PBString s_to_vip = PBString.DefaultValue;
	public PBString s_to_iparty = PBString.DefaultValue;
	public PBString s_to_a_offr = PBString.DefaultValue;
	public PBString s_to_r_offr = PBString.DefaultValue;
	public PBString s_to_i_offr = PBString.DefaultValue;
	public PBString s_fld_name = PBString.DefaultValue;
	public PBString s_return = PBString.DefaultValue;
	public PBString s_current_txt = PBString.DefaultValue;
	public PBString s_new_txt = PBString.DefaultValue;
	public PBString s_msg_comment = PBString.DefaultValue;
	public PBLong s_start = PBLong.DefaultValue;
	public PBLong s_end = PBLong.DefaultValue;
	public PBLong s_from = PBLong.DefaultValue;
	public PBString s_data = PBString.DefaultValue;
	public PBDecimal s_key_id = new PBDecimal(0);
	public PBString s_officer = PBString.DefaultValue;
	public PBString s_text = PBString.DefaultValue;
	public PBDecimal s_name_id = new PBDecimal(0);
	public PBString s_service = PBString.DefaultValue;
	public PBString s_request = PBString.DefaultValue;
	public PBString s_function = PBString.DefaultValue;
	/// <summary>
	/// The attribute records PBString as the element type of this unbounded array. The two decimal
	/// arrays, s_n_array and s_reqs, carry PBDecimal instead.
	/// </summary>
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_t_array = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBDecimal))]
	public PBUnboundedDecimalArray s_n_array = new PBUnboundedDecimalArray();
	public PBString s_raw_text = PBString.DefaultValue;
	public PBDecimal s_number = new PBDecimal(0);
	public PBDecimal s_actv_id = new PBDecimal(0);
	public PBDateTime s_f_dt = PBDateTime.DefaultValue;
	public PBDateTime s_t_dt = PBDateTime.DefaultValue;
	[PBArrayAttribute(typeof(PBDecimal))]
	public PBUnboundedDecimalArray s_reqs = new PBUnboundedDecimalArray();
	public PBString s_gtitle = PBString.DefaultValue;
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_vtitle = new PBUnboundedStringArray();
	public PBString s_new_ind = PBString.DefaultValue;
	public PBDateTime s_dt = PBDateTime.DefaultValue;
	public PBDecimal s_notify_id = new PBDecimal(0);
	public PBDecimal s_doc_id = new PBDecimal(0);
	public PBDecimal s_cust_id = new PBDecimal(0);
	public PBString s_retain = PBString.DefaultValue;
	public PBString s_priority = PBString.DefaultValue;
	public PBString s_case_creation = PBString.DefaultValue;
	/// <summary>
	/// s_new_act_id is a long, unlike s_act_id and s_actv_id, which are decimals. The operator
	/// casts its element 52 to PBLong to match.
	/// </summary>
	public PBLong s_new_act_id = PBLong.DefaultValue;
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_other_offrs = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_other_offrs_type = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_emails = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_t_array2 = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_cc_type = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_to_type = new PBUnboundedStringArray();
	public PBString s_off_type = PBString.DefaultValue;
	/// <summary>
	/// s_vip is a long, while s_to_vip above is a string, so positions 60 and 13 hold different
	/// types.
	/// </summary>
	public PBLong s_vip = PBLong.DefaultValue;
	public PBLong s_send_id = PBLong.DefaultValue;
	public PBString s_sent_by = PBString.DefaultValue;
	public PBString s_officer_name = PBString.DefaultValue;
	public PBDecimal s_actn_reqd = new PBDecimal(0);
	public PBString s_email_type = PBString.DefaultValue;
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_t_array3 = new PBUnboundedStringArray();
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_t_array4 = new PBUnboundedStringArray();
	public PBString s_multiple = PBString.DefaultValue;
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_t_array5 = new PBUnboundedStringArray();
	/// <summary>
	/// s_attach is the only PBBoolean field, so it is the only field whose operator cast uses
	/// PBBoolean.
	/// </summary>
	public PBBoolean s_attach = PBBoolean.DefaultValue;
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray s_t_array6 = new PBUnboundedStringArray();
}
