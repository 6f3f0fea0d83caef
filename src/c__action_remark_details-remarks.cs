/*
 * Defines a PowerBuilder structure of eight remark fields and converts it to and from three other
 * forms: a PBAny holding an unbounded array, and two sequential-layout structs whose strings
 * marshal as ANSI or Unicode. Every conversion uses the same field order, note_type first and
 * sent_by last. A separate Unicode struct does the same two-way copy for the three fields of
 * c__action_remarks.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

[PBGroup("action_remark_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__action_remark_details : PBStructure
{
	public PBString note_type = PBString.DefaultValue;
	public PBDateTime note_datetime = PBDateTime.DefaultValue;
	public PBString sub_type = PBString.DefaultValue;
	public PBString officer = PBString.DefaultValue;
	public PBString comment = PBString.DefaultValue;
	public PBString description = PBString.DefaultValue;
	public PBString attachment = PBString.DefaultValue;
	public PBString sent_by = PBString.DefaultValue;
	/// <summary>
	/// Starts from base.Clone() and then sets all eight fields from this instance, so the clone
	/// reports the same values as the source.
	/// </summary>
	public override object Clone()
	{
		c__action_remark_details clone = (c__action_remark_details)base.Clone();
		clone.note_type = note_type;
		clone.note_datetime = note_datetime;
		clone.sub_type = sub_type;
		clone.officer = officer;
		clone.comment = comment;
		clone.description = description;
		clone.attachment = attachment;
		clone.sent_by = sent_by;
		return clone;
	}
	/// <summary>
	/// When the PBAny wraps an unbounded array, the fields are read by position starting at index
	/// 1, so array[1] becomes note_type and array[8] becomes sent_by. Any other wrapped value is
	/// cast straight to this structure type.
	/// </summary>
	public static explicit operator c__action_remark_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray array = (PBUnboundedArray)(PBArray)v;
			c__action_remark_details result = new c__action_remark_details();
			// Each element is cast through PBAny to the field's type, so the element at each
			// position must hold that type, such as a datetime at index 2.
			result.note_type = (PBString)(PBAny)((PBArray)array)[1];
			result.note_datetime = (PBDateTime)(PBAny)((PBArray)array)[2];
			result.sub_type = (PBString)(PBAny)((PBArray)array)[3];
			result.officer = (PBString)(PBAny)((PBArray)array)[4];
			result.comment = (PBString)(PBAny)((PBArray)array)[5];
			result.description = (PBString)(PBAny)((PBArray)array)[6];
			result.attachment = (PBString)(PBAny)((PBArray)array)[7];
			result.sent_by = (PBString)(PBAny)((PBArray)array)[8];

			return result;
		}
		else
			return (c__action_remark_details)v.Value;
	}
	/// <summary>
	/// Adds the fields in declaration order, matching the indices the explicit operator reads. The
	/// first element added is read back at index 1, so an array built here converts back field for
	/// field.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray array = new PBUnboundedAnyArray();
		array.Add(new PBAny(note_type));
		array.Add(new PBAny(note_datetime));
		array.Add(new PBAny(sub_type));
		array.Add(new PBAny(officer));
		array.Add(new PBAny(comment));
		array.Add(new PBAny(description));
		array.Add(new PBAny(attachment));
		array.Add(new PBAny(sent_by));

		return array;
	}
}

/// <summary>
/// Pack = 1 and sequential layout make the field order and sizes the exact memory layout seen by
/// native code. Reordering or retyping a field changes that layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__action_remark_details_ansi
{
	public string note_type;
	public System.DateTime note_datetime;
	public string sub_type;
	public string officer;
	public string comment;
	public string description;
	public string attachment;
	public string sent_by;
	/// <summary>
	/// Copies each field directly, with note_datetime cast to System.DateTime for marshaling.
	/// </summary>
	public static implicit operator c__action_remark_details_ansi(c__action_remark_details other)
	{
		return new c__action_remark_details_ansi
		{
			note_type = other.note_type,
			note_datetime = (System.DateTime)other.note_datetime,
			sub_type = other.sub_type,
			officer = other.officer,
			comment = other.comment,
			description = other.description,
			attachment = other.attachment,
			sent_by = other.sent_by
		};
	}
	/// <summary>
	/// Builds a new structure and copies every field back, with the datetime cast to PBDateTime.
	/// </summary>
	public static implicit operator c__action_remark_details(c__action_remark_details_ansi other)
	{
		c__action_remark_details result = new c__action_remark_details();
		result.note_type = other.note_type;
		result.note_datetime = (PBDateTime)other.note_datetime;
		result.sub_type = other.sub_type;
		result.officer = other.officer;
		result.comment = other.comment;
		result.description = other.description;
		result.attachment = other.attachment;
		result.sent_by = other.sent_by;
		return result;
	}
}

/// <summary>
/// Same fields and order as the ANSI struct, but CharSet.Unicode marshals its strings as UTF-16
/// text.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__action_remark_details_unicode
{
	public string note_type;
	public System.DateTime note_datetime;
	public string sub_type;
	public string officer;
	public string comment;
	public string description;
	public string attachment;
	public string sent_by;
	public static implicit operator c__action_remark_details_unicode(c__action_remark_details other)
	{
		return new c__action_remark_details_unicode
		{
			note_type = other.note_type,
			note_datetime = (System.DateTime)other.note_datetime,
			sub_type = other.sub_type,
			officer = other.officer,
			comment = other.comment,
			description = other.description,
			attachment = other.attachment,
			sent_by = other.sent_by
		};
	}
	public static implicit operator c__action_remark_details(c__action_remark_details_unicode other)
	{
		c__action_remark_details result = new c__action_remark_details();
		result.note_type = other.note_type;
		result.note_datetime = (PBDateTime)other.note_datetime;
		result.sub_type = other.sub_type;
		result.officer = other.officer;
		result.comment = other.comment;
		result.description = other.description;
		result.attachment = other.attachment;
		result.sent_by = other.sent_by;
		return result;
	}
}

/// <summary>
/// Lays out two ints followed by a string with Pack = 1, so no padding falls between the fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__action_remarks_unicode
{
	public int action_id;
	public int ws_status;
	public string ws_message;
	/// <summary>
	/// Copies action_id, ws_status and ws_message into a new struct.
	/// </summary>
	public static implicit operator c__action_remarks_unicode(c__action_remarks other)
	{
		return new c__action_remarks_unicode
		{
			action_id = other.action_id,
			ws_status = other.ws_status,
			ws_message = other.ws_message
		};
	}
	/// <summary>
	/// Builds a new c__action_remarks and copies the same three fields back into it.
	/// </summary>
	public static implicit operator c__action_remarks(c__action_remarks_unicode other)
	{
		c__action_remarks result = new c__action_remarks();
		result.action_id = other.action_id;
		result.ws_status = other.ws_status;
		result.ws_message = other.ws_message;
		return result;
	}
}
