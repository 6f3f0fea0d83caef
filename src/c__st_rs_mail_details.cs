/*
 * A PowerBuilder structure holding a mail profile name and password as two strings. It converts
 * from a PBAny, flattens to a two-slot any array in the same order, and clones. Slot 1 is the
 * profile name and slot 2 the password; the conversion and the array builder both depend on that
 * order.
 */
using Sybase.PowerBuilder;

[PBGroup("st_rs_mail_details", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\elrilin_ws_common.pbl", null)]
public class c__st_rs_mail_details : PBStructure
{
	public PBString s_mail_profile_name = PBString.DefaultValue;
	
	public PBString s_mail_profile_password = PBString.DefaultValue;

	/// <summary>
	/// A PBAny holding an unbounded array is read as slots 1 and 2; any other held value is cast
	/// directly to this class.
	/// </summary>
	public static explicit operator c__st_rs_mail_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			return new c__st_rs_mail_details()
			{
				s_mail_profile_name = (PBString)(PBAny)a[1],
				s_mail_profile_password = (PBString)(PBAny)a[2],
			};
		}
		else
		{
			return (c__st_rs_mail_details)v.Value;
		}
	}

	public override object Clone()
	{
		// Starts from the base clone, then assigns both strings from this instance.
		c__st_rs_mail_details values = (c__st_rs_mail_details)base.Clone();
		values.s_mail_profile_name = this.s_mail_profile_name;
		values.s_mail_profile_password = this.s_mail_profile_password;
		return values;
	}

	/// <summary>
	/// Writes the name first and the password second, matching the slots read by the explicit
	/// conversion.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
		array.Add(new PBAny(this.s_mail_profile_name));
		array.Add(new PBAny(this.s_mail_profile_password));
		return array;
	}
}
