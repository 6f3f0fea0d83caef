/*
 * Holds one notification request, with an email part, an SMS part and two long ids, as a
 * PowerBuilder structure, and converts it three ways. ToUnboundedAnyArray flattens the seventeen
 * fields into an Any array in declaration order, and the explicit conversion from PBAny reads them
 * back by position, so the two must change together. Clone gives a copy whose array fields are
 * cloned separately. The ansi and unicode structs hold only the nine scalar fields, so the eight
 * string arrays are lost when passing through them and come back freshly constructed.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("notify_input", (PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__notify_input : PBStructure
{
	public PBLong request_id = PBLong.DefaultValue;
	public PBLong action_id = PBLong.DefaultValue;
	public PBString email_subject = PBString.DefaultValue;
	public PBString email_body = PBString.DefaultValue;
	public PBString email_from = PBString.DefaultValue;
	public PBString email_from_type = PBString.DefaultValue;
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray email_to = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray email_name_type = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray email_name_code = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray email_name = new PBUnboundedStringArray();
	public PBString sms_message = PBString.DefaultValue;
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray sms_mobile_no = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray sms_name = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray sms_name_type = new PBUnboundedStringArray();
	[PBArray(typeof(PBString))]
	public PBUnboundedStringArray sms_name_code = new PBUnboundedStringArray();
	public PBString email_attach = PBString.DefaultValue;
	public PBString link_to = PBString.DefaultValue;

	/// <summary>
	/// Casts the result of base.Clone to this type, then sets each of the seventeen fields from
	/// this instance, so any field added to the class must also be added here.
	/// </summary>
	public override object Clone()
	{
		var _obj = (c__notify_input)base.Clone();
		_obj.request_id = this.request_id;
			_obj.action_id = this.action_id;
			_obj.email_subject = this.email_subject;
			_obj.email_body = this.email_body;
			_obj.email_from = this.email_from;
			_obj.email_from_type = this.email_from_type;
			// Array fields get the result of PBArray.Clone instead of the original reference,
			// while the PBLong and PBString fields around them are assigned directly.
			_obj.email_to = (PBUnboundedStringArray)((PBArray)this.email_to).Clone();
			_obj.email_name_type = (PBUnboundedStringArray)((PBArray)this.email_name_type).Clone();
			_obj.email_name_code = (PBUnboundedStringArray)((PBArray)this.email_name_code).Clone();
			_obj.email_name = (PBUnboundedStringArray)((PBArray)this.email_name).Clone();
			_obj.sms_message = this.sms_message;
			_obj.sms_mobile_no = (PBUnboundedStringArray)((PBArray)this.sms_mobile_no).Clone();
			_obj.sms_name = (PBUnboundedStringArray)((PBArray)this.sms_name).Clone();
			_obj.sms_name_type = (PBUnboundedStringArray)((PBArray)this.sms_name_type).Clone();
			_obj.sms_name_code = (PBUnboundedStringArray)((PBArray)this.sms_name_code).Clone();
			_obj.email_attach = this.email_attach;
			_obj.link_to = this.link_to;
		return _obj;
	}
	/// <summary>
	/// When the PBAny wraps an unbounded array, the structure is rebuilt field by field from it;
	/// any other content is treated as an already built c__notify_input.
	/// </summary>
	public static explicit operator c__notify_input(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			var _arr = (PBUnboundedArray)(PBArray)v;
			var o = new c__notify_input();
			// Positions are 1-based and follow the Add order in ToUnboundedAnyArray: request_id,
			// added first, is read from 1, and link_to, the seventeenth Add, is read from 17;
			// reordering either method without the other puts values in the wrong fields or fails
			// the casts.
			o.request_id = (PBLong)(PBAny)_arr[1];
			o.action_id = (PBLong)(PBAny)_arr[2];
			o.email_subject = (PBString)(PBAny)_arr[3];
			o.email_body = (PBString)(PBAny)_arr[4];
			o.email_from = (PBString)(PBAny)_arr[5];
			o.email_from_type = (PBString)(PBAny)_arr[6];
			// Array slots hold a PBArray inside the PBAny, matching the (PBArray) cast used when
			// ToUnboundedAnyArray adds them.
			o.email_to = (PBUnboundedStringArray)(PBArray)(PBAny)_arr[7];
			o.email_name_type = (PBUnboundedStringArray)(PBArray)(PBAny)_arr[8];
			o.email_name_code = (PBUnboundedStringArray)(PBArray)(PBAny)_arr[9];
			o.email_name = (PBUnboundedStringArray)(PBArray)(PBAny)_arr[10];
			o.sms_message = (PBString)(PBAny)_arr[11];
			o.sms_mobile_no = (PBUnboundedStringArray)(PBArray)(PBAny)_arr[12];
			o.sms_name = (PBUnboundedStringArray)(PBArray)(PBAny)_arr[13];
			o.sms_name_type = (PBUnboundedStringArray)(PBArray)(PBAny)_arr[14];
			o.sms_name_code = (PBUnboundedStringArray)(PBArray)(PBAny)_arr[15];
			o.email_attach = (PBString)(PBAny)_arr[16];
			o.link_to = (PBString)(PBAny)_arr[17];
			return o;
		}
		// A plain C# cast from object: a null Value yields null, and a Value of any other type
		// throws InvalidCastException.
		return (c__notify_input)v.Value;
	}

	/// <summary>
	/// Builds a new Any array on each call, wrapping every field in its own PBAny in declaration
	/// order, which is the order the PBAny conversion reads back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray _arr = new PBUnboundedAnyArray();
		_arr.Add(new PBAny(this.request_id));
			_arr.Add(new PBAny(this.action_id));
			_arr.Add(new PBAny(this.email_subject));
			_arr.Add(new PBAny(this.email_body));
			_arr.Add(new PBAny(this.email_from));
			_arr.Add(new PBAny(this.email_from_type));
			_arr.Add(new PBAny((PBArray)this.email_to));
			_arr.Add(new PBAny((PBArray)this.email_name_type));
			_arr.Add(new PBAny((PBArray)this.email_name_code));
			_arr.Add(new PBAny((PBArray)this.email_name));
			_arr.Add(new PBAny(this.sms_message));
			_arr.Add(new PBAny((PBArray)this.sms_mobile_no));
			_arr.Add(new PBAny((PBArray)this.sms_name));
			_arr.Add(new PBAny((PBArray)this.sms_name_type));
			_arr.Add(new PBAny((PBArray)this.sms_name_code));
			_arr.Add(new PBAny(this.email_attach));
			_arr.Add(new PBAny(this.link_to));
		return _arr;
	}
}

/// <summary>
/// Sequential layout with Pack = 1 and no CharSet, so its strings marshal as ANSI by default; it
/// keeps the two ids and seven scalar strings in order and has no place for the string arrays.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, Pack = 1)]
public struct c__notify_input_ansi
{
	public int request_id;
	public int action_id;
	public string email_subject;
	public string email_body;
	public string email_from;
	public string email_from_type;
	public string sms_message;
	public string email_attach;
	public string link_to;

	/// <summary>
	/// Copies the nine scalar fields with int and string casts; the eight string arrays are not
	/// carried.
	/// </summary>
	public static implicit operator c__notify_input_ansi(c__notify_input other)
	{
		var _obj = new c__notify_input_ansi();
		_obj.request_id = (int)other.request_id;
		_obj.action_id = (int)other.action_id;
		_obj.email_subject = (string)other.email_subject;
		_obj.email_body = (string)other.email_body;
		_obj.email_from = (string)other.email_from;
		_obj.email_from_type = (string)other.email_from_type;
		_obj.sms_message = (string)other.sms_message;
		_obj.email_attach = (string)other.email_attach;
		_obj.link_to = (string)other.link_to;
		return _obj;
	}
	/// <summary>
	/// Builds a new structure from the nine scalar fields; its array fields keep the empty arrays
	/// from their initializers, so converting to this struct and back loses any array contents.
	/// </summary>
	public static implicit operator c__notify_input(c__notify_input_ansi other)
	{
		var _obj = new c__notify_input();
		_obj.request_id = (PBLong)other.request_id;
		_obj.action_id = (PBLong)other.action_id;
		_obj.email_subject = (PBString)other.email_subject;
		_obj.email_body = (PBString)other.email_body;
		_obj.email_from = (PBString)other.email_from;
		_obj.email_from_type = (PBString)other.email_from_type;
		_obj.sms_message = (PBString)other.sms_message;
		_obj.email_attach = (PBString)other.email_attach;
		_obj.link_to = (PBString)other.link_to;
		return _obj;
	}
}

/// <summary>
/// Same fields and conversions as the ansi struct, but CharSet.Unicode makes its strings marshal as
/// Unicode.
/// </summary>
[StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__notify_input_unicode
{
	public int request_id;
	public int action_id;
	public string email_subject;
	public string email_body;
	public string email_from;
	public string email_from_type;
	public string sms_message;
	public string email_attach;
	public string link_to;

	public static implicit operator c__notify_input_unicode(c__notify_input other)
	{
		var _obj = new c__notify_input_unicode();
		_obj.request_id = (int)other.request_id;
		_obj.action_id = (int)other.action_id;
		_obj.email_subject = (string)other.email_subject;
		_obj.email_body = (string)other.email_body;
		_obj.email_from = (string)other.email_from;
		_obj.email_from_type = (string)other.email_from_type;
		_obj.sms_message = (string)other.sms_message;
		_obj.email_attach = (string)other.email_attach;
		_obj.link_to = (string)other.link_to;
		return _obj;
	}
	/// <summary>
	/// As with the ansi struct, only the scalar fields come back and the array fields start empty.
	/// </summary>
	public static implicit operator c__notify_input(c__notify_input_unicode other)
	{
		var _obj = new c__notify_input();
		_obj.request_id = (PBLong)other.request_id;
		_obj.action_id = (PBLong)other.action_id;
		_obj.email_subject = (PBString)other.email_subject;
		_obj.email_body = (PBString)other.email_body;
		_obj.email_from = (PBString)other.email_from;
		_obj.email_from_type = (PBString)other.email_from_type;
		_obj.sms_message = (PBString)other.sms_message;
		_obj.email_attach = (PBString)other.email_attach;
		_obj.link_to = (PBString)other.link_to;
		return _obj;
	}
}
