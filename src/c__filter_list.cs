/*
 * Holds a filter list: an unbounded array of c__filter_details with a status number and a message,
 * in the same shape as the facility type list. Clone gives the copy its own clone of the array,
 * and ToUnboundedAnyArray and the explicit PBAny operator pack and unpack the three fields at
 * 1-based positions 1, 2 and 3. The ansi and unicode structs hold only ws_status and ws_message,
 * so a list converted back from them starts with the array created by the field initializer.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("filter_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__filter_list : PBStructure
{
	public override object Clone()
	{
		c__filter_list result = (c__filter_list)base.Clone();
		result.filter_det = (PBUnboundedArray)((PBArray)this.filter_det).Clone();
		result.ws_status = this.ws_status;
		result.ws_message = this.ws_message;
		return result;
	}

	public c__filter_list()
	{
	}


	[PBArray(typeof(c__filter_details))]
	public PBUnboundedArray filter_det = new PBUnboundedArray(typeof(c__filter_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public static explicit operator c__filter_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray) {
			PBUnboundedArray arr = (PBUnboundedArray)v;
			c__filter_list result = new c__filter_list();
			// The first element holds the whole filter_det array boxed as a PBAny, and it is cast
			// back through PBArray to PBUnboundedArray.
			result.filter_det = (PBUnboundedArray)(PBArray)(PBAny)arr[1];
			result.ws_status = (PBLong)(PBAny)arr[2];
			result.ws_message = (PBString)(PBAny)arr[3];
			return result;
		}
		return (c__filter_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray result = new PBUnboundedAnyArray();
		result.Add(new PBAny(this.filter_det));
		result.Add(new PBAny(this.ws_status));
		result.Add(new PBAny(this.ws_message));
		return result;
	}

}
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__filter_list_ansi
{
	public Int32 ws_status;
	[MarshalAsAttribute(UnmanagedType.LPStr)]
	public string ws_message;
	public static implicit operator c__filter_list_ansi(c__filter_list other)
	{
		c__filter_list_ansi result = new c__filter_list_ansi();
		result.ws_status = (Int32)other.ws_status;
		result.ws_message = (string)other.ws_message;
		return result;
	}

	/// <summary>
	/// The native struct does not carry filter_det, so the result keeps the new array from its
	/// field initializer and no filter rows come back.
	/// </summary>
	public static implicit operator c__filter_list(c__filter_list_ansi other)
	{
		c__filter_list result = new c__filter_list();
		result.ws_status = (PBLong)other.ws_status;
		result.ws_message = (PBString)other.ws_message;
		return result;
	}
}
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__filter_list_unicode
{
	public Int32 ws_status;
	[MarshalAsAttribute(UnmanagedType.LPWStr)]
	public string ws_message;
	public static implicit operator c__filter_list_unicode(c__filter_list other)
	{
		c__filter_list_unicode result = new c__filter_list_unicode();
		result.ws_status = (Int32)other.ws_status;
		result.ws_message = (string)other.ws_message;
		return result;
	}

	public static implicit operator c__filter_list(c__filter_list_unicode other)
	{
		c__filter_list result = new c__filter_list();
		result.ws_status = (PBLong)other.ws_status;
		result.ws_message = (PBString)other.ws_message;
		return result;
	}
}
