/*
 * Holds a facility type list: an unbounded array of c__facility_type_details plus a status number
 * and a message, with ways to copy it, pack it into a PBAny array and rebuild it from one.
 * ToUnboundedAnyArray writes the three fields in a fixed order, and the explicit PBAny operator
 * reads them back from the same 1-based positions, so both must change together. The ansi and
 * unicode structs carry only ws_status and ws_message for native calls, and a list converted back
 * from them starts with the array created by the field initializer.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("facility_type_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__facility_type_list : PBStructure
{
	public override object Clone()
	{
		c__facility_type_list result = (c__facility_type_list)base.Clone();
		// The array is cloned separately, so the copy holds its own array object rather than this
		// instance's one.
		result.facility_type_det = (PBUnboundedArray)((PBArray)this.facility_type_det).Clone();
		result.ws_status = this.ws_status;
		result.ws_message = this.ws_message;
		return result;
	}

	public c__facility_type_list()
	{
	}


	[PBArray(typeof(c__facility_type_details))]
	public PBUnboundedArray facility_type_det = new PBUnboundedArray(typeof(c__facility_type_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public static explicit operator c__facility_type_list(PBAny v)
	{
		// A packed value arrives as an array whose elements 1 to 3 follow ToUnboundedAnyArray's
		// order. Any other value is cast directly, which throws InvalidCastException unless it
		// already is a c__facility_type_list.
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray arr = (PBUnboundedArray)v;
			c__facility_type_list result = new c__facility_type_list();
			result.facility_type_det = (PBUnboundedArray)(PBArray)(PBAny)arr[1];
			result.ws_status = (PBLong)(PBAny)arr[2];
			result.ws_message = (PBString)(PBAny)arr[3];
			return result;
		}
		return (c__facility_type_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		result.Add(new PBAny(this.facility_type_det));
		result.Add(new PBAny(this.ws_status));
		result.Add(new PBAny(this.ws_message));
		return result;
	}

}
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__facility_type_list_ansi
{
	public Int32 ws_status;
	[MarshalAsAttribute(UnmanagedType.LPStr)]
	public string ws_message;
	public static implicit operator c__facility_type_list_ansi(c__facility_type_list other)
	{
		c__facility_type_list_ansi result = new c__facility_type_list_ansi();
		result.ws_status = (Int32)other.ws_status;
		result.ws_message = (string)other.ws_message;
		return result;
	}

	public static implicit operator c__facility_type_list(c__facility_type_list_ansi other)
	{
		c__facility_type_list result = new c__facility_type_list();
		result.ws_status = (PBLong)other.ws_status;
		result.ws_message = (PBString)other.ws_message;
		return result;
	}
}
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__facility_type_list_unicode
{
	public Int32 ws_status;
	[MarshalAsAttribute(UnmanagedType.LPWStr)]
	public string ws_message;
	public static implicit operator c__facility_type_list_unicode(c__facility_type_list other)
	{
		c__facility_type_list_unicode result = new c__facility_type_list_unicode();
		result.ws_status = (Int32)other.ws_status;
		result.ws_message = (string)other.ws_message;
		return result;
	}

	public static implicit operator c__facility_type_list(c__facility_type_list_unicode other)
	{
		c__facility_type_list result = new c__facility_type_list();
		result.ws_status = (PBLong)other.ws_status;
		result.ws_message = (PBString)other.ws_message;
		return result;
	}
}
