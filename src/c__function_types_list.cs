
/// <summary>
/// Holds a list of c__function_types_details together with a status code and a message, as a
/// PowerBuilder structure. Clone, the explicit cast from PBAny and ToUnboundedAnyArray let it be
/// copied and carried through PBAny values. ToUnboundedAnyArray packs details, status and message
/// in that order, and the cast unpacks the same order from positions 1 to 3.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("function_types_list", (Sybase.PowerBuilder.PBGroupType)6, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__function_types_list: Sybase.PowerBuilder.PBStructure
{
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__function_types_details))]
	public Sybase.PowerBuilder.PBUnboundedArray function_types_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__function_types_details));
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;


	public override object Clone()
	{
		c__function_types_list obj = (c__function_types_list)base.Clone();
		// The array is cloned separately and assigned over the reference that base.Clone produced.
		obj.function_types_det = (Sybase.PowerBuilder.PBUnboundedArray)function_types_det.Clone();
		obj.ws_status = ws_status;
		obj.ws_message = ws_message;
		return obj;
	}
	
	public static explicit operator c__function_types_list(Sybase.PowerBuilder.PBAny v)
	{
		// A PBAny holding an unbounded array is treated as the packed form; any other value is
		// cast directly to this type.
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray)
		{
			Sybase.PowerBuilder.PBUnboundedArray a = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			c__function_types_list target = new c__function_types_list();
			target.function_types_det = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)a[1];
			target.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)a[2];
			target.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)(Sybase.PowerBuilder.PBArray)a[3];
			return target;
		}
		else
			return (c__function_types_list)v.Value;
	}

	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray arr = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		arr.Add(new Sybase.PowerBuilder.PBAny(function_types_det));
		arr.Add(new Sybase.PowerBuilder.PBAny(ws_status));
		arr.Add(new Sybase.PowerBuilder.PBAny(ws_message));
		return arr;
	}
}

