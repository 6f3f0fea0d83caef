/*
 * Defines a PowerBuilder structure carrying a status code and message, an array of
 * c__officer_notify_details, and sender email fields, with copy, unpack and pack operations.
 * ToUnboundedAnyArray writes the five fields in declaration order, and the explicit operator reads
 * them back from indexes 1 to 5.
 */
using Sybase.PowerBuilder;


[PBGroupAttribute("officer_notify_list",PBGroupType.STRUCTURE,"c:\\devt\\elrilin\\belnenor\\talrotec.pbl",null)]
public class c__officer_notify_list : PBStructure
{
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// The attribute declares c__officer_notify_details as the element type of the array that
	/// follows.
	/// </summary>
	[PBArrayAttribute(typeof(c__officer_notify_details))]
	public PBUnboundedArray officer_notify_dets = new PBUnboundedArray(typeof(c__officer_notify_details));
	public PBString from_email = PBString.DefaultValue;
	public PBString from_email_type = PBString.DefaultValue;

	public override object Clone()
	{
		c__officer_notify_list s = (c__officer_notify_list) base.Clone();
	s.ws_status = this.ws_status;
	s.ws_message = this.ws_message;
	// The array is cloned rather than assigned, so the copy gets its own array instead of sharing
	// the original's.
	s.officer_notify_dets = (PBUnboundedArray)((PBArray)this.officer_notify_dets).Clone();
	s.from_email = this.from_email;
	s.from_email_type = this.from_email_type;
	return s;
	}

	public static explicit operator c__officer_notify_list (PBAny v)
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray a = (PBUnboundedArray)v;
			c__officer_notify_list s = new c__officer_notify_list();
			s.ws_status = (PBLong)(PBAny)a[1];
			s.ws_message = (PBString)(PBAny)a[2];
			// Position 3 holds the nested array, which is taken as a whole without unpacking its
			// elements.
			s.officer_notify_dets = (PBUnboundedArray)(PBArray)(PBAny)a[3];
			s.from_email = (PBString)(PBAny)a[4];
			s.from_email_type = (PBString)(PBAny)a[5];
			return s;
		}
		// Values that are not a packed array are cast directly, and a wrong type throws
		// InvalidCastException.
		return (c__officer_notify_list) v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray v = new PBUnboundedAnyArray();
		v.Add (new PBAny(this.ws_status));
		v.Add (new PBAny(this.ws_message));
		v.Add (new PBAny(this.officer_notify_dets));
		v.Add (new PBAny(this.from_email));
		v.Add (new PBAny(this.from_email_type));
		return v;
	}

}
