/*
 * Holds a list of c__action_reqd_details rows together with a status and a message. It converts to
 * and from a three-element any-array and offers an ANSI struct carrying only the two scalar
 * fields.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("action_reqd_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__action_reqd_list : PBStructure
{
	public override object Clone()
	{
		// The array is cloned explicitly, so the copy does not share its rows with this instance.
		c__action_reqd_list ret = (c__action_reqd_list)base.Clone();
		ret.action_reqd_det = (PBUnboundedArray)this.action_reqd_det.Clone();
		ret.ws_status = this.ws_status;
		ret.ws_message = this.ws_message;
		return ret;
	}
	[PBArray (typeof(c__action_reqd_details))]
	public PBUnboundedArray action_reqd_det = new PBUnboundedArray (typeof(c__action_reqd_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public c__action_reqd_list()
	{
	}
	public static explicit operator c__action_reqd_list(PBAny v)
	{
		// Unpacks the any-array by position. Indices 1 to 3 match the order in which
		// ToUnboundedAnyArray adds the fields, so the two methods must change together.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			c__action_reqd_list ret = new c__action_reqd_list();
			ret.action_reqd_det = (PBUnboundedArray)(PBArray)(PBAny)array[1];
			ret.ws_status = (PBLong)(PBAny)array[2];
			ret.ws_message = (PBString)(PBAny)array[3];
			return ret;
		}
		return (c__action_reqd_list)v.Value;
	}
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
		array.Add(new PBAny(this.action_reqd_det));
		array.Add(new PBAny(this.ws_status));
		array.Add(new PBAny(this.ws_message));
		return array;
	}
}
[StructLayout (LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__action_reqd_list_ansi
{
	public int ws_status;
	public string ws_message;
	/// <summary>
	/// action_reqd_det has no counterpart here. Converting therefore drops the rows, and converting
	/// back yields a list holding the fresh array from the field initializer.
	/// </summary>
	public static implicit operator c__action_reqd_list_ansi(c__action_reqd_list other)
	{
		c__action_reqd_list_ansi ret = new c__action_reqd_list_ansi();
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		return ret;
	}
	public static implicit operator c__action_reqd_list(c__action_reqd_list_ansi other)
	{
		c__action_reqd_list ret = new c__action_reqd_list();
		ret.ws_status = other.ws_status;
		ret.ws_message = other.ws_message;
		return ret;
	}
}
