/*
 * Wraps a list of c__name_search entries together with a status code and a message as a
 * PowerBuilder structure. It converts to and from a three-slot any-array in the order list,
 * status, message.
 */
using System;
using Sybase.PowerBuilder;
[PBGroupAttribute("name_search_result", PBGroupType.STRUCT, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__name_search_result : PBStructure {
	[PBArray(typeof(c__name_search))]
	public PBUnboundedArray name_search_det = new PBUnboundedArray(typeof(c__name_search));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;

	public override System.Object Clone() {
		c__name_search_result a = (c__name_search_result) base.Clone();
		// The array is cloned explicitly so the copy gets its own list of entries; the status and
		// message are simply assigned.
		a.name_search_det = (PBUnboundedArray) ((PBArray) this.name_search_det).Clone();
		a.ws_status = this.ws_status;
		a.ws_message = this.ws_message;
		return a;
	}

	public static explicit operator c__name_search_result (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray) v;
			c__name_search_result b = new c__name_search_result();
			// Slot 1 holds the entry array, which is unwrapped from PBAny through PBArray before
			// the cast to PBUnboundedArray.
			b.name_search_det = (PBUnboundedArray) (PBArray) (PBAny) a[1];
			b.ws_status = (PBLong) (PBAny) a[2];
			b.ws_message = (PBString) (PBAny) a[3];
			return b;
		}
		return (c__name_search_result) v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray() {
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		a.Add(new PBAny(name_search_det));
		a.Add(new PBAny(ws_status));
		a.Add(new PBAny(ws_message));
		return a;
	}
}
