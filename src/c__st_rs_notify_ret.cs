/*
 * Holds a PowerBuilder structure of two long identifiers and ten strings, and moves it between
 * structure form and a positional array of PBAny values. ToUnboundedAnyArray flattens the fields
 * into that array in declaration order. The explicit operator from PBAny rebuilds a structure by
 * reading the same positions, or casts the held value directly when it is not an array. The field
 * order is therefore the contract between these two methods and must stay the same in both.
 */
using Sybase.PowerBuilder;
[PBGroupAttribute("st_rs_notify_ret", PBGroupType.Struct,@"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl",null)]
public class c__st_rs_notify_ret : PBStructure{
public PBLong s_request_id = PBLong.DefaultValue;
public PBLong s_action_id = PBLong.DefaultValue;
public PBString s_officer_code = PBString.DefaultValue;
public PBString s_officer_type = PBString.DefaultValue;
public PBString s_log_type = PBString.DefaultValue;
public PBString s_comments = PBString.DefaultValue;
public PBString s_auto_ind = PBString.DefaultValue;
public PBString s_return = PBString.DefaultValue;
public PBString s_class = PBString.DefaultValue;
public PBString s_sender_code = PBString.DefaultValue;
public PBString s_sent_to = PBString.DefaultValue;
public PBString s_sent_from = PBString.DefaultValue;
/// <summary>
/// Starts from base.Clone and then assigns each of the twelve fields onto the copy, so any new
/// field needs its own line here as well.
/// </summary>
public override object Clone(){
  c__st_rs_notify_ret t = (c__st_rs_notify_ret) base.Clone();
  t.s_request_id = this.s_request_id;
  t.s_action_id = this.s_action_id;
  t.s_officer_code = this.s_officer_code;
  t.s_officer_type = this.s_officer_type;
  t.s_log_type = this.s_log_type;
  t.s_comments = this.s_comments;
  t.s_auto_ind = this.s_auto_ind;
  t.s_return = this.s_return;
  t.s_class = this.s_class;
  t.s_sender_code = this.s_sender_code;
  t.s_sent_to = this.s_sent_to;
  t.s_sent_from = this.s_sent_from;
  return t;
}
public static explicit operator c__st_rs_notify_ret(PBAny v)
	{
		// An array reaches this branch when the structure was flattened. Positions run from 1 to
		// 12 in the order ToUnboundedAnyArray adds them, so arr[1] becomes s_request_id and
		// arr[12] becomes s_sent_from.
		if (((v.Value) is PBUnboundedArray))
		{
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__st_rs_notify_ret result = new c__st_rs_notify_ret();
			result.s_request_id = (PBLong)(PBAny)arr[1];
			result.s_action_id = (PBLong)(PBAny)arr[2];
			result.s_officer_code = (PBString)(PBAny)arr[3];
			result.s_officer_type = (PBString)(PBAny)arr[4];
			result.s_log_type = (PBString)(PBAny)arr[5];
			result.s_comments = (PBString)(PBAny)arr[6];
			result.s_auto_ind = (PBString)(PBAny)arr[7];
			result.s_return = (PBString)(PBAny)arr[8];
			result.s_class = (PBString)(PBAny)arr[9];
			result.s_sender_code = (PBString)(PBAny)arr[10];
			result.s_sent_to = (PBString)(PBAny)arr[11];
			result.s_sent_from = (PBString)(PBAny)arr[12];
			return result;
		}
		// A value that is not an array is cast straight to this structure type, and a value of any
		// other type makes that cast throw.
		return (c__st_rs_notify_ret)v.Value;
	}

public override PBUnboundedAnyArray ToUnboundedAnyArray(){
	PBUnboundedAnyArray result = new PBUnboundedAnyArray();
	result.Add(new PBAny(this.s_request_id));
	result.Add(new PBAny(this.s_action_id));
	result.Add(new PBAny(this.s_officer_code));
	result.Add(new PBAny(this.s_officer_type));
	result.Add(new PBAny(this.s_log_type));
	result.Add(new PBAny(this.s_comments));
	result.Add(new PBAny(this.s_auto_ind));
	result.Add(new PBAny(this.s_return));
	result.Add(new PBAny(this.s_class));
	result.Add(new PBAny(this.s_sender_code));
	result.Add(new PBAny(this.s_sent_to));
	result.Add(new PBAny(this.s_sent_from));
	return result;
}
}
