/*
 * Defines a PowerBuilder structure of six string fields describing one officer to notify, with
 * operations to copy it, unpack it from a PBAny and pack it into an any-array. The position each
 * field takes in ToUnboundedAnyArray matches the index the explicit operator reads, so the two
 * must change together.
 */
using Sybase.PowerBuilder;


[PBGroupAttribute("officer_notify_details",PBGroupType.STRUCTURE,"c:\\devt\\elrilin\\belnenor\\talrotec.pbl",null)]
public class c__officer_notify_details : PBStructure
{
	public PBString officer_code = PBString.DefaultValue;
	public PBString officer_name = PBString.DefaultValue;
	public PBString officer_email = PBString.DefaultValue;
	public PBString officer_mobile = PBString.DefaultValue;
	public PBString officer_type = PBString.DefaultValue;
	public PBString officer_type_name = PBString.DefaultValue;

	/// <summary>
	/// Starts from the base copy and then reassigns each field from this instance.
	/// </summary>
	public override object Clone()
	{
		c__officer_notify_details s = (c__officer_notify_details) base.Clone();
	s.officer_code = this.officer_code;
	s.officer_name = this.officer_name;
	s.officer_email = this.officer_email;
	s.officer_mobile = this.officer_mobile;
	s.officer_type = this.officer_type;
	s.officer_type_name = this.officer_type_name;
	return s;
	}

	/// <summary>
	/// Accepts either a packed array of field values or a value that already holds this structure.
	/// </summary>
	public static explicit operator c__officer_notify_details (PBAny v)
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray a = (PBUnboundedArray)v;
			c__officer_notify_details s = new c__officer_notify_details();
			// Indexes start at 1, so a[1] is officer_code and a[6] is officer_type_name.
			s.officer_code = (PBString)(PBAny)a[1];
			s.officer_name = (PBString)(PBAny)a[2];
			s.officer_email = (PBString)(PBAny)a[3];
			s.officer_mobile = (PBString)(PBAny)a[4];
			s.officer_type = (PBString)(PBAny)a[5];
			s.officer_type_name = (PBString)(PBAny)a[6];
			return s;
		}
		// Any other value is cast directly, which throws InvalidCastException if it is not this
		// structure and yields null if it is null.
		return (c__officer_notify_details) v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray v = new PBUnboundedAnyArray();
		v.Add (new PBAny(this.officer_code));
		v.Add (new PBAny(this.officer_name));
		v.Add (new PBAny(this.officer_email));
		v.Add (new PBAny(this.officer_mobile));
		v.Add (new PBAny(this.officer_type));
		v.Add (new PBAny(this.officer_type_name));
		return v;
	}

}
