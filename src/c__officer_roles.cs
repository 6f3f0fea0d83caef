/*
 * Defines a PowerBuilder structure holding an array of c__officer_role_details named
 * elrilin_roles, a status code and message, and a security group, with copy, unpack and pack
 * operations. The array is at position 1 and security_group at position 4, in both the packed form
 * and the explicit operator.
 */
using Sybase.PowerBuilder;


[PBGroupAttribute("officer_roles",PBGroupType.STRUCTURE,"c:\\devt\\elrilin\\belnenor\\talrotec.pbl",null)]
public class c__officer_roles : PBStructure
{
	[PBArrayAttribute(typeof(c__officer_role_details))]
	public PBUnboundedArray elrilin_roles = new PBUnboundedArray(typeof(c__officer_role_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBString security_group = PBString.DefaultValue;

	public override object Clone()
	{
		c__officer_roles s = (c__officer_roles) base.Clone();
	// The roles array is cloned so the copy and the original do not share it.
	s.elrilin_roles = (PBUnboundedArray)((PBArray)this.elrilin_roles).Clone();
	s.ws_status = this.ws_status;
	s.ws_message = this.ws_message;
	s.security_group = this.security_group;
	return s;
	}

	public static explicit operator c__officer_roles (PBAny v)
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray a = (PBUnboundedArray)v;
			c__officer_roles s = new c__officer_roles();
			// A PBAny whose value is an unbounded array is treated as a packed structure and read
			// from one-based positions.
			s.elrilin_roles = (PBUnboundedArray)(PBArray)(PBAny)a[1];
			s.ws_status = (PBLong)(PBAny)a[2];
			s.ws_message = (PBString)(PBAny)a[3];
			s.security_group = (PBString)(PBAny)a[4];
			return s;
		}
		// Any other value is cast directly, which throws InvalidCastException for a wrong type.
		return (c__officer_roles) v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray v = new PBUnboundedAnyArray();
		v.Add (new PBAny(this.elrilin_roles));
		v.Add (new PBAny(this.ws_status));
		v.Add (new PBAny(this.ws_message));
		v.Add (new PBAny(this.security_group));
		return v;
	}

}
