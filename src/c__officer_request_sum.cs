/*
 * Defines a PowerBuilder structure holding an array of c__request_details plus a status code and
 * message, with copy, unpack and pack operations. The array comes first, so it is position 1 in
 * both ToUnboundedAnyArray and the explicit operator, with ws_status and ws_message following at 2
 * and 3.
 */
using Sybase.PowerBuilder;


[PBGroupAttribute("officer_request_sum",PBGroupType.STRUCTURE,"c:\\devt\\elrilin\\belnenor\\talrotec.pbl",null)]
public class c__officer_request_sum : PBStructure
{
	[PBArrayAttribute(typeof(c__request_details))]
	public PBUnboundedArray request_det = new PBUnboundedArray(typeof(c__request_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;

	public override object Clone()
	{
		c__officer_request_sum s = (c__officer_request_sum) base.Clone();
	// Cloning the array gives the copy its own list of request details.
	s.request_det = (PBUnboundedArray)((PBArray)this.request_det).Clone();
	s.ws_status = this.ws_status;
	s.ws_message = this.ws_message;
	return s;
	}

	public static explicit operator c__officer_request_sum (PBAny v)
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray a = (PBUnboundedArray)v;
			c__officer_request_sum s = new c__officer_request_sum();
			s.request_det = (PBUnboundedArray)(PBArray)(PBAny)a[1];
			s.ws_status = (PBLong)(PBAny)a[2];
			s.ws_message = (PBString)(PBAny)a[3];
			return s;
		}
		// Values that are not a packed array are cast directly, and a wrong type throws
		// InvalidCastException.
		return (c__officer_request_sum) v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray v = new PBUnboundedAnyArray();
		v.Add (new PBAny(this.request_det));
		v.Add (new PBAny(this.ws_status));
		v.Add (new PBAny(this.ws_message));
		return v;
	}

}
