/*
 * Defines four structure types for request data: a profile list, a recategorisation result, a
 * remarks container and a single remark record. Each class can flatten itself into an unbounded
 * any-array, one entry per field in declaration order, and can be rebuilt from a PBAny that holds
 * such an array, so the order in ToUnboundedAnyArray and the indices read in the explicit operator
 * must always match. Each class has an ANSI and a Unicode sequential struct that differ only in
 * string character set. Those structs carry only the scalar fields, so the nested arrays in the
 * profile list and remarks classes are lost when converting through them.
 */
using System;
using Sybase.PowerBuilder;

/// <summary>
/// The PBGroup attribute registers this class as the structure named "request_profile_list"; keep
/// that name unchanged wherever the structure is looked up by name.
/// </summary>
[PBGroup("request_profile_list", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__request_profile_list : PBStructure
{
	/// <summary>
	/// Starts from base.Clone and then reassigns every field from the source. The array field gets
	/// its own Clone call, so the copy does not hold the same array reference as the original.
	/// </summary>
	public override object Clone()
	{
		c__request_profile_list lo_Clone = (c__request_profile_list) base.Clone();
		// The field is widened to PBArray to reach its Clone, and the result is cast back to
		// PBUnboundedArray to fit the field's declared type.
		lo_Clone.request_profile_det = (PBUnboundedArray) ((PBArray) this.request_profile_det).Clone();
		lo_Clone.ws_status = this.ws_status;
		lo_Clone.ws_message = this.ws_message;
		return lo_Clone;
	}

	/// <summary>
	/// Accepts either a packed any-array or a PBAny that already wraps this structure type, and
	/// returns a structure in both cases.
	/// </summary>
	public static explicit operator c__request_profile_list(PBAny v)
	{
		// The packed form is the one produced by ToUnboundedAnyArray: three entries, read by
		// 1-based index.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray la = (PBUnboundedArray) (PBArray) v;
			c__request_profile_list ls = new c__request_profile_list();
			// Index 1 must hold the nested detail array, 2 the status and 3 the message; if an
			// entry's runtime type differs from the cast, the conversion fails here.
			ls.request_profile_det = (PBUnboundedArray) (PBArray) (PBAny) la[1];
			ls.ws_status = (PBLong) (PBAny) la[2];
			ls.ws_message = (PBString) (PBAny) la[3];
			return ls;
		}
		// For the non-array case, the stored value is cast directly. A value of another class
		// raises InvalidCastException, while a null value comes back as null.
		return (c__request_profile_list) v.Value;
	}

	/// <summary>
	/// Packs the three fields in declaration order, so the result can be passed through the
	/// explicit operator to rebuild an equal structure.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray la = new PBUnboundedAnyArray();
		// The cast to PBArray makes the PBAny wrap the detail array as an array value, which is
		// what the reader's (PBArray) cast at index 1 expects.
		la.Add(new PBAny((PBArray) this.request_profile_det));
		la.Add(new PBAny(this.ws_status));
		la.Add(new PBAny(this.ws_message));
		return la;
	}

	/// <summary>
	/// Records c__request_profile_details as the element type of the unbounded array. The field
	/// starts as an empty array of that type rather than null.
	/// </summary>
	[PBArray(typeof(c__request_profile_details))]
	public PBUnboundedArray request_profile_det = new PBUnboundedArray(typeof(c__request_profile_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;

}
/// <summary>
/// Pack = 1 lays the fields out with no padding between them. With no CharSet given, C# struct
/// layout defaults to ANSI marshaling for the string field.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__request_profile_list_ansi
{
	public Int32 ws_status;
	public string ws_message;

	/// <summary>
	/// Relies on the library's conversions from PBLong to Int32 and from PBString to string.
	/// request_profile_det has no matching field here, so the details are not carried.
	/// </summary>
	public static implicit operator c__request_profile_list_ansi(c__request_profile_list other)
	{
		return new c__request_profile_list_ansi {
			ws_status = other.ws_status,
			ws_message = other.ws_message
		};
	}

	/// <summary>
	/// Builds a fresh structure, so request_profile_det keeps its initial empty array after this
	/// conversion.
	/// </summary>
	public static implicit operator c__request_profile_list(c__request_profile_list_ansi other)
	{
		c__request_profile_list ls = new c__request_profile_list();
		ls.ws_status = other.ws_status;
		ls.ws_message = other.ws_message;
		return ls;
	}

}
/// <summary>
/// Same fields as the ANSI struct, but CharSet.Unicode marshals ws_message as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_profile_list_unicode
{
	public Int32 ws_status;
	public string ws_message;

	public static implicit operator c__request_profile_list_unicode(c__request_profile_list other)
	{
		return new c__request_profile_list_unicode {
			ws_status = other.ws_status,
			ws_message = other.ws_message
		};
	}

	public static implicit operator c__request_profile_list(c__request_profile_list_unicode other)
	{
		c__request_profile_list ls = new c__request_profile_list();
		ls.ws_status = other.ws_status;
		ls.ws_message = other.ws_message;
		return ls;
	}

}
/// <summary>
/// Flat structure of one status number and five strings, with no nested arrays, so every field
/// survives the ANSI and Unicode conversions.
/// </summary>
[PBGroup("request_recategorise", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__request_recategorise : PBStructure
{
	/// <summary>
	/// All six fields are reassigned from the source after base.Clone. None of them is an array, so
	/// no separate Clone call is needed.
	/// </summary>
	public override object Clone()
	{
		c__request_recategorise lo_Clone = (c__request_recategorise) base.Clone();
		lo_Clone.ws_status = this.ws_status;
		lo_Clone.ws_message = this.ws_message;
		lo_Clone.notification_sent = this.notification_sent;
		lo_Clone.new_service = this.new_service;
		lo_Clone.new_request = this.new_request;
		lo_Clone.new_function = this.new_function;
		return lo_Clone;
	}

	/// <summary>
	/// The packed form has six entries: index 1 is the status as a long, and indices 2 through 6
	/// are strings in declaration order.
	/// </summary>
	public static explicit operator c__request_recategorise(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray la = (PBUnboundedArray) (PBArray) v;
			c__request_recategorise ls = new c__request_recategorise();
			ls.ws_status = (PBLong) (PBAny) la[1];
			ls.ws_message = (PBString) (PBAny) la[2];
			ls.notification_sent = (PBString) (PBAny) la[3];
			ls.new_service = (PBString) (PBAny) la[4];
			ls.new_request = (PBString) (PBAny) la[5];
			ls.new_function = (PBString) (PBAny) la[6];
			return ls;
		}
		return (c__request_recategorise) v.Value;
	}

	/// <summary>
	/// Produces the six entries in the same order the explicit operator reads them. Adding a field
	/// means updating both methods and both interop structs.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray la = new PBUnboundedAnyArray();
		la.Add(new PBAny(this.ws_status));
		la.Add(new PBAny(this.ws_message));
		la.Add(new PBAny(this.notification_sent));
		la.Add(new PBAny(this.new_service));
		la.Add(new PBAny(this.new_request));
		la.Add(new PBAny(this.new_function));
		return la;
	}

	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBString notification_sent = PBString.DefaultValue;
	public PBString new_service = PBString.DefaultValue;
	public PBString new_request = PBString.DefaultValue;
	public PBString new_function = PBString.DefaultValue;

}
/// <summary>
/// String fields are marshaled as ANSI by default under this sequential, unpadded layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__request_recategorise_ansi
{
	public Int32 ws_status;
	public string ws_message;
	public string notification_sent;
	public string new_service;
	public string new_request;
	public string new_function;

	/// <summary>
	/// Copies all six fields, converting PB types to CLR types through the library's implicit
	/// conversions.
	/// </summary>
	public static implicit operator c__request_recategorise_ansi(c__request_recategorise other)
	{
		return new c__request_recategorise_ansi {
			ws_status = other.ws_status,
			ws_message = other.ws_message,
			notification_sent = other.notification_sent,
			new_service = other.new_service,
			new_request = other.new_request,
			new_function = other.new_function
		};
	}

	/// <summary>
	/// The reverse conversion fills every field, so converting to this struct and back keeps all
	/// values.
	/// </summary>
	public static implicit operator c__request_recategorise(c__request_recategorise_ansi other)
	{
		c__request_recategorise ls = new c__request_recategorise();
		ls.ws_status = other.ws_status;
		ls.ws_message = other.ws_message;
		ls.notification_sent = other.notification_sent;
		ls.new_service = other.new_service;
		ls.new_request = other.new_request;
		ls.new_function = other.new_function;
		return ls;
	}
}
/// <summary>
/// Unicode counterpart of the ANSI struct, with identical field order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_recategorise_unicode
{
	public Int32 ws_status;
	public string ws_message;
	public string notification_sent;
	public string new_service;
	public string new_request;
	public string new_function;

	public static implicit operator c__request_recategorise_unicode(c__request_recategorise other)
	{
		return new c__request_recategorise_unicode {
			ws_status = other.ws_status,
			ws_message = other.ws_message,
			notification_sent = other.notification_sent,
			new_service = other.new_service,
			new_request = other.new_request,
			new_function = other.new_function
		};
	}

	public static implicit operator c__request_recategorise(c__request_recategorise_unicode other)
	{
		c__request_recategorise ls = new c__request_recategorise();
		ls.ws_status = other.ws_status;
		ls.ws_message = other.ws_message;
		ls.notification_sent = other.notification_sent;
		ls.new_service = other.new_service;
		ls.new_request = other.new_request;
		ls.new_function = other.new_function;
		return ls;
	}
}
/// <summary>
/// Pairs a request number with an array of remark records plus a status and message.
/// </summary>
[PBGroup("request_remarks", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__request_remarks : PBStructure
{
	public override object Clone()
	{
		c__request_remarks lo_Clone = (c__request_remarks) base.Clone();
		lo_Clone.request_id = this.request_id;
		// Only req_remark_dets is cloned separately; the other three fields are reassigned
		// directly.
		lo_Clone.req_remark_dets = (PBUnboundedArray) ((PBArray) this.req_remark_dets).Clone();
		lo_Clone.ws_status = this.ws_status;
		lo_Clone.ws_message = this.ws_message;
		return lo_Clone;
	}

	/// <summary>
	/// Example: a structure with request_id 42, two remark records, status 1 and message "OK" packs
	/// to four entries, and reading those back yields 42, the two-record array, 1 and "OK".
	/// </summary>
	public static explicit operator c__request_remarks(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray la = (PBUnboundedArray) (PBArray) v;
			c__request_remarks ls = new c__request_remarks();
			ls.request_id = (PBLong) (PBAny) la[1];
			// Index 2 must hold an array; the remark records inside it are taken as they are,
			// without being converted one by one.
			ls.req_remark_dets = (PBUnboundedArray) (PBArray) (PBAny) la[2];
			ls.ws_status = (PBLong) (PBAny) la[3];
			ls.ws_message = (PBString) (PBAny) la[4];
			return ls;
		}
		return (c__request_remarks) v.Value;
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray la = new PBUnboundedAnyArray();
		la.Add(new PBAny(this.request_id));
		// Wrapping the field as PBArray lets the reader recover it at index 2 through its
		// (PBArray) cast.
		la.Add(new PBAny((PBArray) this.req_remark_dets));
		la.Add(new PBAny(this.ws_status));
		la.Add(new PBAny(this.ws_message));
		return la;
	}

	public PBLong request_id = PBLong.DefaultValue;
	/// <summary>
	/// Element type of the remarks array; the field starts empty, not null.
	/// </summary>
	[PBArray(typeof(c__request_remark_details))]
	public PBUnboundedArray req_remark_dets = new PBUnboundedArray(typeof(c__request_remark_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;

}
/// <summary>
/// Holds request_id, ws_status and ws_message only; the remark records are not represented.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__request_remarks_ansi
{
	public Int32 request_id;
	public Int32 ws_status;
	public string ws_message;

	/// <summary>
	/// req_remark_dets is dropped by this conversion, so native code never receives the remark
	/// records.
	/// </summary>
	public static implicit operator c__request_remarks_ansi(c__request_remarks other)
	{
		return new c__request_remarks_ansi {
			request_id = other.request_id,
			ws_status = other.ws_status,
			ws_message = other.ws_message
		};
	}

	/// <summary>
	/// The new structure's req_remark_dets stays as the empty array created by its initializer.
	/// </summary>
	public static implicit operator c__request_remarks(c__request_remarks_ansi other)
	{
		c__request_remarks ls = new c__request_remarks();
		ls.request_id = other.request_id;
		ls.ws_status = other.ws_status;
		ls.ws_message = other.ws_message;
		return ls;
	}

}
/// <summary>
/// Unicode mirror of c__request_remarks_ansi, with the same missing array field.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_remarks_unicode
{
	public Int32 request_id;
	public Int32 ws_status;
	public string ws_message;

	public static implicit operator c__request_remarks_unicode(c__request_remarks other)
	{
		return new c__request_remarks_unicode {
			request_id = other.request_id,
			ws_status = other.ws_status,
			ws_message = other.ws_message
		};
	}

	public static implicit operator c__request_remarks(c__request_remarks_unicode other)
	{
		c__request_remarks ls = new c__request_remarks();
		ls.request_id = other.request_id;
		ls.ws_status = other.ws_status;
		ls.ws_message = other.ws_message;
		return ls;
	}

}
/// <summary>
/// A single remark record of twelve fields: strings, two longs and one date-time. It is used as the
/// element type of c__request_remarks.req_remark_dets.
/// </summary>
[PBGroup("request_remark_details", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__request_remark_details : PBStructure
{
	/// <summary>
	/// Reassigns all twelve fields after base.Clone; none of them is an array.
	/// </summary>
	public override object Clone()
	{
		c__request_remark_details lo_Clone = (c__request_remark_details) base.Clone();
		lo_Clone.note_type = this.note_type;
		lo_Clone.note_datetime = this.note_datetime;
		lo_Clone.sub_type = this.sub_type;
		lo_Clone.officer = this.officer;
		lo_Clone.comment = this.comment;
		lo_Clone.description = this.description;
		lo_Clone.attachment = this.attachment;
		lo_Clone.action_id = this.action_id;
		lo_Clone.sent_by = this.sent_by;
		lo_Clone.action_name = this.action_name;
		lo_Clone.note_id = this.note_id;
		lo_Clone.note_class = this.note_class;
		return lo_Clone;
	}

	/// <summary>
	/// The packed form has twelve entries. Index 2 must be a date-time, indices 8 and 11 must be
	/// longs, and the rest must be strings.
	/// </summary>
	public static explicit operator c__request_remark_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray la = (PBUnboundedArray) (PBArray) v;
			c__request_remark_details ls = new c__request_remark_details();
			ls.note_type = (PBString) (PBAny) la[1];
			ls.note_datetime = (PBDateTime) (PBAny) la[2];
			ls.sub_type = (PBString) (PBAny) la[3];
			ls.officer = (PBString) (PBAny) la[4];
			ls.comment = (PBString) (PBAny) la[5];
			ls.description = (PBString) (PBAny) la[6];
			ls.attachment = (PBString) (PBAny) la[7];
			ls.action_id = (PBLong) (PBAny) la[8];
			ls.sent_by = (PBString) (PBAny) la[9];
			ls.action_name = (PBString) (PBAny) la[10];
			ls.note_id = (PBLong) (PBAny) la[11];
			ls.note_class = (PBString) (PBAny) la[12];
			return ls;
		}
		return (c__request_remark_details) v.Value;
	}

	/// <summary>
	/// The field order here sets the indices the explicit operator reads. Moving note_id, for
	/// example, would shift the long expected at index 11.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray la = new PBUnboundedAnyArray();
		la.Add(new PBAny(this.note_type));
		la.Add(new PBAny(this.note_datetime));
		la.Add(new PBAny(this.sub_type));
		la.Add(new PBAny(this.officer));
		la.Add(new PBAny(this.comment));
		la.Add(new PBAny(this.description));
		la.Add(new PBAny(this.attachment));
		la.Add(new PBAny(this.action_id));
		la.Add(new PBAny(this.sent_by));
		la.Add(new PBAny(this.action_name));
		la.Add(new PBAny(this.note_id));
		la.Add(new PBAny(this.note_class));
		return la;
	}

	public PBString note_type = PBString.DefaultValue;
	public PBDateTime note_datetime = PBDateTime.DefaultValue;
	public PBString sub_type = PBString.DefaultValue;
	public PBString officer = PBString.DefaultValue;
	public PBString comment = PBString.DefaultValue;
	public PBString description = PBString.DefaultValue;
	public PBString attachment = PBString.DefaultValue;
	public PBLong action_id = PBLong.DefaultValue;
	public PBString sent_by = PBString.DefaultValue;
	public PBString action_name = PBString.DefaultValue;
	public PBLong note_id = PBLong.DefaultValue;
	public PBString note_class = PBString.DefaultValue;

}
/// <summary>
/// Under Pack = 1 the DateTime field sits directly after the first string reference. The two Int32
/// fields hold action_id and note_id.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__request_remark_details_ansi
{
	public string note_type;
	public DateTime note_datetime;
	public string sub_type;
	public string officer;
	public string comment;
	public string description;
	public string attachment;
	public Int32 action_id;
	public string sent_by;
	public string action_name;
	public Int32 note_id;
	public string note_class;

	/// <summary>
	/// Copies every field, with the library's conversions turning PBDateTime into DateTime and
	/// PBLong into Int32.
	/// </summary>
	public static implicit operator c__request_remark_details_ansi(c__request_remark_details other)
	{
		return new c__request_remark_details_ansi {
			note_type = other.note_type,
			note_datetime = other.note_datetime,
			sub_type = other.sub_type,
			officer = other.officer,
			comment = other.comment,
			description = other.description,
			attachment = other.attachment,
			action_id = other.action_id,
			sent_by = other.sent_by,
			action_name = other.action_name,
			note_id = other.note_id,
			note_class = other.note_class
		};
	}

	/// <summary>
	/// Rebuilds all twelve fields, so a round trip through this struct keeps every value the
	/// conversions can represent.
	/// </summary>
	public static implicit operator c__request_remark_details(c__request_remark_details_ansi other)
	{
		c__request_remark_details ls = new c__request_remark_details();
		ls.note_type = other.note_type;
		ls.note_datetime = other.note_datetime;
		ls.sub_type = other.sub_type;
		ls.officer = other.officer;
		ls.comment = other.comment;
		ls.description = other.description;
		ls.attachment = other.attachment;
		ls.action_id = other.action_id;
		ls.sent_by = other.sent_by;
		ls.action_name = other.action_name;
		ls.note_id = other.note_id;
		ls.note_class = other.note_class;
		return ls;
	}
}
/// <summary>
/// The field order matches the ANSI struct exactly; only the string encoding differs.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_remark_details_unicode
{
	public string note_type;
	public DateTime note_datetime;
	public string sub_type;
	public string officer;
	public string comment;
	public string description;
	public string attachment;
	public Int32 action_id;
	public string sent_by;
	public string action_name;
	public Int32 note_id;
	public string note_class;

	/// <summary>
	/// Same field-by-field copy as the ANSI version, targeting the Unicode layout.
	/// </summary>
	public static implicit operator c__request_remark_details_unicode(c__request_remark_details other)
	{
		return new c__request_remark_details_unicode {
			note_type = other.note_type,
			note_datetime = other.note_datetime,
			sub_type = other.sub_type,
			officer = other.officer,
			comment = other.comment,
			description = other.description,
			attachment = other.attachment,
			action_id = other.action_id,
			sent_by = other.sent_by,
			action_name = other.action_name,
			note_id = other.note_id,
			note_class = other.note_class
		};
	}

	/// <summary>
	/// Returns a new record with all twelve fields set from the Unicode struct.
	/// </summary>
	public static implicit operator c__request_remark_details(c__request_remark_details_unicode other)
	{
		c__request_remark_details ls = new c__request_remark_details();
		ls.note_type = other.note_type;
		ls.note_datetime = other.note_datetime;
		ls.sub_type = other.sub_type;
		ls.officer = other.officer;
		ls.comment = other.comment;
		ls.description = other.description;
		ls.attachment = other.attachment;
		ls.action_id = other.action_id;
		ls.sent_by = other.sent_by;
		ls.action_name = other.action_name;
		ls.note_id = other.note_id;
		ls.note_class = other.note_class;
		return ls;
	}
}
