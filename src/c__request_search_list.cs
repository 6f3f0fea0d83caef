/*
 * Wraps a status code, a message and a list of request search detail structures as one
 * PowerBuilder structure. Clone, the PBAny operator and ToUnboundedAnyArray keep the same three
 * positions, with the list carried as a single nested array at position 3. The ANSI and Unicode
 * structs carry only the status and message, so the list never passes into them.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroupAttribute("request_search_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__request_search_list : PBStructure {
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// The attribute and the constructor both fix the element type to c__request_search_details, so
	/// the list is typed from creation.
	/// </summary>
	[PBArrayAttribute(typeof(c__request_search_details))]
	public PBUnboundedArray request_search_dets = new PBUnboundedArray(typeof(c__request_search_details));

	public override object Clone()
	{
		c__request_search_list objclone = (c__request_search_list)base.Clone();
		objclone.ws_status = this.ws_status;
		objclone.ws_message = this.ws_message;
		// The array is cloned through its own Clone call rather than assigned like the scalar
		// fields.
		objclone.request_search_dets = (PBUnboundedArray)((PBArray)this.request_search_dets).Clone();
		return objclone;
	}

	public static explicit operator c__request_search_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray pba = (PBUnboundedArray)(PBArray)v;
			c__request_search_list obj = new c__request_search_list();
			obj.ws_status = (PBLong)(PBAny)pba[1];
			obj.ws_message = (PBString)(PBAny)pba[2];
			// Position 3 holds the whole list as one element and is taken as an array as it
			// stands; its elements are not unpacked here.
			obj.request_search_dets = (PBUnboundedArray)(PBArray)(PBAny)pba[3];
			return obj;
		}
		return (c__request_search_list)v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray pba = new PBUnboundedAnyArray();
		pba.Add(new PBAny(this.ws_status));
		pba.Add(new PBAny(this.ws_message));
		// Adds the list as one PBAny, so the packed result has three elements however many details
		// the list holds.
		pba.Add(new PBAny((PBArray)this.request_search_dets));
		return pba;
	}
}
#region ANSI_STRUCT
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__request_search_list_ansi
{
	public int ws_status;
	[MarshalAs(UnmanagedType.LPStr)]
	public string ws_message;

	public static implicit operator c__request_search_list_ansi(c__request_search_list other)
	{
		var s = new c__request_search_list_ansi();
		s.ws_status = (int)other.ws_status;
		s.ws_message = (string)other.ws_message;
		return s;
	}

	/// <summary>
	/// The struct has no list field, so the returned object keeps request_search_dets at its field
	/// initializer.
	/// </summary>
	public static implicit operator c__request_search_list(c__request_search_list_ansi other)
	{
		c__request_search_list local = new c__request_search_list();
		local.ws_status = other.ws_status;
		local.ws_message = other.ws_message;
		return local;
	}
}
#endregion

#region UNICODE_STRUCT
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__request_search_list_unicode
{
	public int ws_status;
	[MarshalAs(UnmanagedType.LPWStr)]
	public string ws_message;

	public static implicit operator c__request_search_list_unicode(c__request_search_list other)
	{
		var s = new c__request_search_list_unicode();
		s.ws_status = (int)other.ws_status;
		s.ws_message = (string)other.ws_message;
		return s;
	}

	public static implicit operator c__request_search_list(c__request_search_list_unicode other)
	{
		c__request_search_list local = new c__request_search_list();
		local.ws_status = other.ws_status;
		local.ws_message = other.ws_message;
		return local;
	}
}
#endregion
