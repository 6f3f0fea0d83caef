/*
 * Wraps a list of c__name_types_details entries with a status code and a message as a PowerBuilder
 * structure. ToUnboundedAnyArray and the PBAny conversion share the slot order list, status,
 * message.
 */
using System;
using Sybase.PowerBuilder;
[PBGroupAttribute("name_types_list", PBGroupType.STRUCT, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__name_types_list : PBStructure {
	[PBArray(typeof(c__name_types_details))]
	public PBUnboundedArray name_types_det = new PBUnboundedArray(typeof(c__name_types_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;

	public override System.Object Clone() {
		c__name_types_list a = (c__name_types_list) base.Clone();
		// Cloning the array separately gives the copy its own entry list rather than sharing this
		// one.
		a.name_types_det = (PBUnboundedArray) ((PBArray) this.name_types_det).Clone();
		a.ws_status = this.ws_status;
		a.ws_message = this.ws_message;
		return a;
	}

	public static explicit operator c__name_types_list (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray) v;
			c__name_types_list b = new c__name_types_list();
			// Slot 1 must hold an array, which is unwrapped through PBArray before the cast.
			b.name_types_det = (PBUnboundedArray) (PBArray) (PBAny) a[1];
			b.ws_status = (PBLong) (PBAny) a[2];
			b.ws_message = (PBString) (PBAny) a[3];
			return b;
		}
		return (c__name_types_list) v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(name_types_det));
		a.Add(new PBAny(ws_status));
		a.Add(new PBAny(ws_message));
		return a;
	}
}
