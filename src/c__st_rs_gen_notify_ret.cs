/*
 * A PowerBuilder structure with twenty-seven fields: three longs, three booleans, one unbounded
 * string array for attachments, and the rest strings. It can be built from a PBAny, turned into a
 * positional any array, and cloned. The explicit conversion reads array slots 1 to 27 in the same
 * order that ToUnboundedAnyArray writes them, so a structure flattened by one can be rebuilt by
 * the other. The field order must stay the same in the declarations, the conversion and the array
 * builder.
 */
using Sybase.PowerBuilder;

/// <summary>
/// Binds this class to the PowerBuilder structure type st_rs_gen_notify_ret.
/// </summary>
[PBGroup("st_rs_gen_notify_ret", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__st_rs_gen_notify_ret : PBStructure
{
	public PBLong s_req_id = PBLong.DefaultValue;
	
	public PBLong s_act_id = PBLong.DefaultValue;
	
	public PBLong s_name_id = PBLong.DefaultValue;
	
	public PBString s_event = PBString.DefaultValue;
	
	public PBString s_mode = PBString.DefaultValue;
	
	public PBString s_email_addr = PBString.DefaultValue;
	
	public PBString s_phone_no = PBString.DefaultValue;
	
	public PBString s_subject = PBString.DefaultValue;
	
	public PBString s_msg = PBString.DefaultValue;
	
	public PBString s_officer = PBString.DefaultValue;
	
	public PBString s_elrilin_link = PBString.DefaultValue;
	
	/// <summary>
	/// The attribute gives the element type as PBString. The field starts as a new empty array
	/// rather than a default value, so Clone and ToUnboundedAnyArray have an array to work on in a
	/// fresh instance.
	/// </summary>
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray s_email_attach = new PBUnboundedStringArray();
	
	public PBBoolean s_from_me = PBBoolean.DefaultValue;
	
	public PBString s_femail_addr = PBString.DefaultValue;
	
	public PBString s_from_window = PBString.DefaultValue;
	
	public PBString s_service = PBString.DefaultValue;
	
	public PBString s_request = PBString.DefaultValue;
	
	public PBString s_function = PBString.DefaultValue;
	
	public PBString s_officer_code = PBString.DefaultValue;
	
	public PBString s_officer_type = PBString.DefaultValue;
	
	public PBString s_event_officer = PBString.DefaultValue;
	
	public PBString s_email = PBString.DefaultValue;
	
	public PBString s_sms = PBString.DefaultValue;
	
	public PBBoolean s_sms_sent = PBBoolean.DefaultValue;
	
	public PBBoolean s_email_sent = PBBoolean.DefaultValue;
	
	public PBString s_sms_msg = PBString.DefaultValue;
	
	public PBString s_email_msg = PBString.DefaultValue;

	/// <summary>
	/// Accepts either a flattened structure, meaning an unbounded array of field values, or a PBAny
	/// that already wraps an instance of this class.
	/// </summary>
	public static explicit operator c__st_rs_gen_notify_ret(PBAny v)
	{
		// The flattened form is recognised by its array type alone; its length and slot types are
		// not checked before the slots are read.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			// Slots are 1-based and follow declaration order. For example, a[1] is s_req_id and
			// a[12] is the attachment array, which was the twelfth value added by
			// ToUnboundedAnyArray.
			return new c__st_rs_gen_notify_ret()
			{
				s_req_id = (PBLong)(PBAny)a[1],
				s_act_id = (PBLong)(PBAny)a[2],
				s_name_id = (PBLong)(PBAny)a[3],
				s_event = (PBString)(PBAny)a[4],
				s_mode = (PBString)(PBAny)a[5],
				s_email_addr = (PBString)(PBAny)a[6],
				s_phone_no = (PBString)(PBAny)a[7],
				s_subject = (PBString)(PBAny)a[8],
				s_msg = (PBString)(PBAny)a[9],
				s_officer = (PBString)(PBAny)a[10],
				s_elrilin_link = (PBString)(PBAny)a[11],
				s_email_attach = (PBUnboundedStringArray)(PBArray)(PBAny)a[12],
				s_from_me = (PBBoolean)(PBAny)a[13],
				s_femail_addr = (PBString)(PBAny)a[14],
				s_from_window = (PBString)(PBAny)a[15],
				s_service = (PBString)(PBAny)a[16],
				s_request = (PBString)(PBAny)a[17],
				s_function = (PBString)(PBAny)a[18],
				s_officer_code = (PBString)(PBAny)a[19],
				s_officer_type = (PBString)(PBAny)a[20],
				s_event_officer = (PBString)(PBAny)a[21],
				s_email = (PBString)(PBAny)a[22],
				s_sms = (PBString)(PBAny)a[23],
				s_sms_sent = (PBBoolean)(PBAny)a[24],
				s_email_sent = (PBBoolean)(PBAny)a[25],
				s_sms_msg = (PBString)(PBAny)a[26],
				s_email_msg = (PBString)(PBAny)a[27],
			};
		}
		else
		{
			// Any non-array value is cast straight to this class, so a PBAny holding some other
			// type fails here instead of producing a structure.
			return (c__st_rs_gen_notify_ret)v.Value;
		}
	}

	public override object Clone()
	{
		// The base clone supplies an instance of this class; each field is then assigned from this
		// one.
		c__st_rs_gen_notify_ret values = (c__st_rs_gen_notify_ret)base.Clone();
		values.s_req_id = this.s_req_id;
		values.s_act_id = this.s_act_id;
		values.s_name_id = this.s_name_id;
		values.s_event = this.s_event;
		values.s_mode = this.s_mode;
		values.s_email_addr = this.s_email_addr;
		values.s_phone_no = this.s_phone_no;
		values.s_subject = this.s_subject;
		values.s_msg = this.s_msg;
		values.s_officer = this.s_officer;
		values.s_elrilin_link = this.s_elrilin_link;
		// The attachment array is the only field passed through Clone; every other field is
		// assigned as it stands.
		values.s_email_attach = (PBUnboundedStringArray)this.s_email_attach.Clone();
		values.s_from_me = this.s_from_me;
		values.s_femail_addr = this.s_femail_addr;
		values.s_from_window = this.s_from_window;
		values.s_service = this.s_service;
		values.s_request = this.s_request;
		values.s_function = this.s_function;
		values.s_officer_code = this.s_officer_code;
		values.s_officer_type = this.s_officer_type;
		values.s_event_officer = this.s_event_officer;
		values.s_email = this.s_email;
		values.s_sms = this.s_sms;
		values.s_sms_sent = this.s_sms_sent;
		values.s_email_sent = this.s_email_sent;
		values.s_sms_msg = this.s_sms_msg;
		values.s_email_msg = this.s_email_msg;
		return values;
	}

	/// <summary>
	/// Flattens the structure into 27 PBAny entries in declaration order, the inverse of the
	/// explicit conversion from PBAny.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
		array.Add(new PBAny(this.s_req_id));
		array.Add(new PBAny(this.s_act_id));
		array.Add(new PBAny(this.s_name_id));
		array.Add(new PBAny(this.s_event));
		array.Add(new PBAny(this.s_mode));
		array.Add(new PBAny(this.s_email_addr));
		array.Add(new PBAny(this.s_phone_no));
		array.Add(new PBAny(this.s_subject));
		array.Add(new PBAny(this.s_msg));
		array.Add(new PBAny(this.s_officer));
		array.Add(new PBAny(this.s_elrilin_link));
		// The attachments are wrapped as a PBArray, matching the (PBArray)(PBAny) cast used when
		// slot 12 is read back.
		array.Add(new PBAny((PBArray)this.s_email_attach));
		array.Add(new PBAny(this.s_from_me));
		array.Add(new PBAny(this.s_femail_addr));
		array.Add(new PBAny(this.s_from_window));
		array.Add(new PBAny(this.s_service));
		array.Add(new PBAny(this.s_request));
		array.Add(new PBAny(this.s_function));
		array.Add(new PBAny(this.s_officer_code));
		array.Add(new PBAny(this.s_officer_type));
		array.Add(new PBAny(this.s_event_officer));
		array.Add(new PBAny(this.s_email));
		array.Add(new PBAny(this.s_sms));
		array.Add(new PBAny(this.s_sms_sent));
		array.Add(new PBAny(this.s_email_sent));
		array.Add(new PBAny(this.s_sms_msg));
		array.Add(new PBAny(this.s_email_msg));
		return array;
	}
}
