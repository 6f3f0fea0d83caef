/*
 * Holds a PowerBuilder structure of two long arrays, three strings and a string array, and moves
 * it between structure form and a positional PBAny array. ToUnboundedAnyArray writes the six
 * fields in declaration order, wrapping each array field through a PBArray cast. The explicit
 * operator reads positions 1 to 6 back in that same order.
 */
using Sybase.PowerBuilder;
[PBGroupAttribute("st_rs_num_array", PBGroupType.Struct,@"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl",null)]
public class c__st_rs_num_array : PBStructure{
[PBArray(typeof(PBLong))]
public PBUnboundedLongArray s_num_id = new PBUnboundedLongArray();
[PBArray(typeof(PBLong))]
public PBUnboundedLongArray s_act_id = new PBUnboundedLongArray();
public PBString s_format = PBString.DefaultValue;
public PBString s_orientation = PBString.DefaultValue;
public PBString s_report = PBString.DefaultValue;
[PBArray(typeof(PBString))]
public PBUnboundedStringArray s_type = new PBUnboundedStringArray();
/// <summary>
/// The three array fields are passed through their own Clone rather than plain assignment, while
/// the three strings are assigned directly.
/// </summary>
public override object Clone(){
  c__st_rs_num_array t = (c__st_rs_num_array) base.Clone();
  t.s_num_id = (PBUnboundedLongArray) ((PBArray)this.s_num_id).Clone();
  t.s_act_id = (PBUnboundedLongArray) ((PBArray)this.s_act_id).Clone();
  t.s_format = this.s_format;
  t.s_orientation = this.s_orientation;
  t.s_report = this.s_report;
  t.s_type = (PBUnboundedStringArray) ((PBArray)this.s_type).Clone();
  return t;
}
public static explicit operator c__st_rs_num_array(PBAny v)
	{
		// Positions 1, 2 and 6 are read as arrays and positions 3 to 5 as strings. Any value that
		// is not an array is cast straight to the structure type.
		if (((v.Value) is PBUnboundedArray))
		{
			PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
			c__st_rs_num_array result = new c__st_rs_num_array();
			result.s_num_id = (PBUnboundedLongArray)(PBArray)(PBAny)arr[1];
			result.s_act_id = (PBUnboundedLongArray)(PBArray)(PBAny)arr[2];
			result.s_format = (PBString)(PBAny)arr[3];
			result.s_orientation = (PBString)(PBAny)arr[4];
			result.s_report = (PBString)(PBAny)arr[5];
			result.s_type = (PBUnboundedStringArray)(PBArray)(PBAny)arr[6];
			return result;
		}
		return (c__st_rs_num_array)v.Value;
	}

public override PBUnboundedAnyArray ToUnboundedAnyArray(){
	PBUnboundedAnyArray result = new PBUnboundedAnyArray();
	result.Add(new PBAny((PBArray)this.s_num_id));
	result.Add(new PBAny((PBArray)this.s_act_id));
	result.Add(new PBAny(this.s_format));
	result.Add(new PBAny(this.s_orientation));
	result.Add(new PBAny(this.s_report));
	result.Add(new PBAny((PBArray)this.s_type));
	return result;
}
}
