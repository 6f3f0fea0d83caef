/*
 * Wraps a list of facility rows together with a message and a status value; the rows are held as
 * an unbounded array of c__facility_list_det. The class converts to and from a three-element
 * any-array by position. The ANSI and Unicode structs carry only the message and the status, so
 * the rows do not pass through them.
 */
using Sybase.PowerBuilder;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

[PBGroup("facility_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__facility_list : PBStructure
{
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	/// <summary>
	/// The PBArray attribute records the element type, and it matches the type passed to the array
	/// constructor.
	/// </summary>
	[PBArray(typeof(c__facility_list_det))]
	public PBUnboundedArray facility_det = new PBUnboundedArray(typeof(c__facility_list_det));


	#region Constructor
	public c__facility_list() : base()
	{
	}

	#endregion

	public override Object Clone()
	{
		c__facility_list locobj = (c__facility_list) base.Clone();
		locobj.ws_message = this.ws_message;
		locobj.ws_status = this.ws_status;
		// The row array goes through its own Clone rather than plain assignment, so the clone
		// holds whatever that call returns instead of this instance's array reference.
		locobj.facility_det = (PBUnboundedArray) ((PBArray) this.facility_det).Clone();
		return locobj;
	}

	public static explicit operator c__facility_list (PBAny val)
	{
		if (val.Value is PBUnboundedArray)
		{
			c__facility_list locobj = new c__facility_list();
			locobj.ws_message = (PBString) (PBAny) ((PBUnboundedArray) val)[1];
			locobj.ws_status = (PBLong) (PBAny) ((PBUnboundedArray) val)[2];
			// Position 3 holds the whole row array as a single element, matching the third Add in
			// ToUnboundedAnyArray.
			locobj.facility_det = (PBUnboundedArray) (PBArray) (PBAny) ((PBUnboundedArray) val)[3];
			return locobj;
		}

		return (c__facility_list) val.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray buffer = new PBUnboundedAnyArray();
		buffer.Add(new PBAny(this.ws_message));
		buffer.Add(new PBAny(this.ws_status));
		buffer.Add(new PBAny(this.facility_det));
		return buffer;
	}

}

/// <summary>
/// Only ws_message and ws_status cross into this layout. Converting back gives facility_det the
/// array from its field initializer, not the original rows.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__facility_list_ansi
{
	public String ws_message;
	public Int32 ws_status;
	public static implicit operator c__facility_list_ansi (c__facility_list other)
	{
		c__facility_list_ansi outValue = new c__facility_list_ansi();
		outValue.ws_message = other.ws_message;
		outValue.ws_status = other.ws_status;
		return outValue;
	}
	
	public static implicit operator c__facility_list(c__facility_list_ansi other)
	{
		c__facility_list outValue = new c__facility_list();
		outValue.ws_message = other.ws_message;
		outValue.ws_status = other.ws_status;
		return outValue;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__facility_list_unicode
{
	public String ws_message;
	public Int32 ws_status;
	public static implicit operator c__facility_list_unicode (c__facility_list other)
	{
		c__facility_list_unicode outValue = new c__facility_list_unicode();
		outValue.ws_message = other.ws_message;
		outValue.ws_status = other.ws_status;
		return outValue;
	}
	
	public static implicit operator c__facility_list(c__facility_list_unicode other)
	{
		c__facility_list outValue = new c__facility_list();
		outValue.ws_message = other.ws_message;
		outValue.ws_status = other.ws_status;
		return outValue;
	}
}
