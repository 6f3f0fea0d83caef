/*
 * Defines five PowerBuilder structures: a document list, document metadata, event details,
 * external data details and an external data list. Each is a PBStructure class with an ANSI and a
 * Unicode sequential struct beside it for native marshalling. Each class turns itself into a
 * PBUnboundedAnyArray in field declaration order, and its explicit cast from PBAny reads that same
 * order back by 1-based index, so the two methods must change together. The struct conversions
 * carry only scalar and string fields, so array members are lost on a round trip through a struct.
 */
using System;
using System.Runtime.InteropServices;

using Sybase.PowerBuilder;

/// <summary>
/// The attribute registers the class under the group name document_list as a user-defined external
/// structure, so the runtime knows it by that name rather than by the C# class name.
/// </summary>
[PBGroupAttribute("document_list", PBGroupType.UserDefinedExternal, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]

public class c__document_list : PBStructure
{
	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	/// <summary>
	/// The array attribute and the constructor argument both name c__document_details as the
	/// element type; they must stay the same.
	/// </summary>
	[PBArrayAttribute(typeof(c__document_details))]
	public PBUnboundedArray doc_dets = new PBUnboundedArray(typeof(c__document_details));

	// default constructor
	public			c__document_list ()
	{
	}

	public override object Clone()
	{
    // base.Clone() creates the new instance and each field is then assigned from this one. The
    // array gets its own Clone() call, so the result holds the array returned by that call and not
    // the source's array reference.
    c__document_list newStruct = (c__document_list) base.Clone();
    newStruct.ws_status = ws_status;
    newStruct.ws_message = ws_message;
    newStruct.doc_dets = (PBUnboundedArray) this.doc_dets.Clone();
    return newStruct;
	}

	public static explicit operator c__document_list ( PBAny v )
	{
  	// A structure can arrive as an unbounded array of its field values rather than as an instance,
  	// and this branch rebuilds the instance from that array.
  	if (v.Value is PBUnboundedArray) // handle cast from unbounded array to struct referenced as PBAny
		{
			PBUnboundedArray arr = (PBUnboundedArray) v;
			c__document_list ret = new c__document_list();
			// Indices are 1-based and follow ToUnboundedAnyArray's order: element 1 is ws_status,
			// 2 is ws_message and 3 is doc_dets. The array element goes through PBArray before its
			// final cast.
			ret.ws_status = (PBLong) (PBAny) arr[1];
			ret.ws_message = (PBString) (PBAny) arr[2];
			ret.doc_dets = (PBUnboundedArray) (PBArray) (PBAny) arr[3];
			return ret;
		}
		else	// normal attempt to explicit cast PBAny to struct (will throw an InvalidCastException if no such conversion exists)
		{
			return (c__document_list) v.Value;
		}
	}

	/// <summary>
	/// Adds the fields as PBAny values in declaration order. This is the layout the PBAny cast
	/// above reads back, so adding, removing or reordering a field here needs the same change
	/// there.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(doc_dets));
		return arr;
    }
}

/// <summary>
/// Sequential layout keeps declaration order and Pack = 1 leaves no padding between fields, so this
/// field order is the native layout. With no CharSet given, strings marshal as ANSI.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__document_list_ansi
{
	public int ws_status;
	
	public string ws_message;
	
	/// <summary>
	/// Copies only ws_status and ws_message. doc_dets has no field in this struct, so its contents
	/// are dropped.
	/// </summary>
	public static implicit operator c__document_list_ansi ( c__document_list other)
	{
		c__document_list_ansi ret = new c__document_list_ansi();
		ret.ws_status = (int) other.ws_status;
		ret.ws_message = (string) other.ws_message;
		return ret;
	}
	
	/// <summary>
	/// The new class keeps the empty doc_dets from its field initializer, so converting class to
	/// struct and back loses every document entry.
	/// </summary>
	public static implicit operator c__document_list ( c__document_list_ansi other)
	{
		c__document_list ret = new c__document_list();
		ret.ws_status = (PBLong) other.ws_status;
		ret.ws_message = (PBString) other.ws_message;
		return ret;
	}
}

/// <summary>
/// Same fields and packing as the ANSI struct; CharSet.Unicode makes the string field marshal as
/// UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__document_list_unicode
{
	public int ws_status;
	
	public string ws_message;
	
	public static implicit operator c__document_list_unicode ( c__document_list other)
	{
		c__document_list_unicode ret = new c__document_list_unicode();
		ret.ws_status = (int) other.ws_status;
		ret.ws_message = (string) other.ws_message;
		return ret;
	}
	
	/// <summary>
	/// As with the ANSI form, doc_dets is not restored and stays at its initial empty array.
	/// </summary>
	public static implicit operator c__document_list ( c__document_list_unicode other)
	{
		c__document_list ret = new c__document_list();
		ret.ws_status = (PBLong) other.ws_status;
		ret.ws_message = (PBString) other.ws_message;
		return ret;
	}
}

/// <summary>
/// Both fields are strings and there is no array, so the ANSI and Unicode conversions below carry
/// every field of this structure.
/// </summary>
[PBGroupAttribute("doc_meta_data", PBGroupType.UserDefinedExternal, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]

public class c__doc_meta_data : PBStructure
{
	public PBString meta_tag = PBString.DefaultValue;

	public PBString meta_data = PBString.DefaultValue;

	// default constructor
	public			c__doc_meta_data ()
	{
	}

	public override object Clone()
	{
    // Neither field is an array, so the clone needs only plain assignments after base.Clone().
    c__doc_meta_data newStruct = (c__doc_meta_data) base.Clone();
    newStruct.meta_tag = meta_tag;
    newStruct.meta_data = meta_data;
    return newStruct;
	}

	public static explicit operator c__doc_meta_data ( PBAny v )
	{
  	if (v.Value is PBUnboundedArray) // handle cast from unbounded array to struct referenced as PBAny
		{
			PBUnboundedArray arr = (PBUnboundedArray) v;
			c__doc_meta_data ret = new c__doc_meta_data();
			// Element 1 becomes meta_tag and element 2 becomes meta_data, matching the two Add
			// calls in ToUnboundedAnyArray.
			ret.meta_tag = (PBString) (PBAny) arr[1];
			ret.meta_data = (PBString) (PBAny) arr[2];
			return ret;
		}
		else	// normal attempt to explicit cast PBAny to struct (will throw an InvalidCastException if no such conversion exists)
		{
			return (c__doc_meta_data) v.Value;
		}
	}

	/// <summary>
	/// Two elements are produced, meta_tag first. The PBAny cast depends on this order.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(meta_tag));
		arr.Add(new PBAny(meta_data));
		return arr;
    }
}

/// <summary>
/// Two string fields with no padding. The struct's ANSI marshalling comes from the default CharSet.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__doc_meta_data_ansi
{
	public string meta_tag;
	
	public string meta_data;
	
	public static implicit operator c__doc_meta_data_ansi ( c__doc_meta_data other)
	{
		c__doc_meta_data_ansi ret = new c__doc_meta_data_ansi();
		ret.meta_tag = (string) other.meta_tag;
		ret.meta_data = (string) other.meta_data;
		return ret;
	}
	
	public static implicit operator c__doc_meta_data ( c__doc_meta_data_ansi other)
	{
		c__doc_meta_data ret = new c__doc_meta_data();
		ret.meta_tag = (PBString) other.meta_tag;
		ret.meta_data = (PBString) other.meta_data;
		return ret;
	}
}

/// <summary>
/// Same two strings as the ANSI form, marshalled as UTF-16 because of CharSet.Unicode.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__doc_meta_data_unicode
{
	public string meta_tag;
	
	public string meta_data;
	
	public static implicit operator c__doc_meta_data_unicode ( c__doc_meta_data other)
	{
		c__doc_meta_data_unicode ret = new c__doc_meta_data_unicode();
		ret.meta_tag = (string) other.meta_tag;
		ret.meta_data = (string) other.meta_data;
		return ret;
	}
	
	public static implicit operator c__doc_meta_data ( c__doc_meta_data_unicode other)
	{
		c__doc_meta_data ret = new c__doc_meta_data();
		ret.meta_tag = (PBString) other.meta_tag;
		ret.meta_data = (PBString) other.meta_data;
		return ret;
	}
}

/// <summary>
/// Nine fields with no arrays, so the struct conversions below carry all nine. ws_status and
/// ws_message sit in the middle here, after the slot counts and before booking_date.
/// </summary>
[PBGroupAttribute("event_details", PBGroupType.UserDefinedExternal, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]

public class c__event_details : PBStructure
{
	public PBString event_name = PBString.DefaultValue;

	public PBString on_behalf_of = PBString.DefaultValue;

	public PBDate event_date = PBDate.DefaultValue;

	public PBLong total_attendees = PBLong.DefaultValue;

	public PBLong free_slots = PBLong.DefaultValue;

	public PBLong maximum_slot = PBLong.DefaultValue;

	public PBLong ws_status = PBLong.DefaultValue;

	public PBString ws_message = PBString.DefaultValue;

	public PBDate booking_date = PBDate.DefaultValue;

	// default constructor
	public			c__event_details ()
	{
	}

	public override object Clone()
	{
    // All nine fields are assigned one by one; none is an array, so no element needs its own
    // Clone() call.
    c__event_details newStruct = (c__event_details) base.Clone();
    newStruct.event_name = event_name;
    newStruct.on_behalf_of = on_behalf_of;
    newStruct.event_date = event_date;
    newStruct.total_attendees = total_attendees;
    newStruct.free_slots = free_slots;
    newStruct.maximum_slot = maximum_slot;
    newStruct.ws_status = ws_status;
    newStruct.ws_message = ws_message;
    newStruct.booking_date = booking_date;
    return newStruct;
	}

	public static explicit operator c__event_details ( PBAny v )
	{
  	if (v.Value is PBUnboundedArray) // handle cast from unbounded array to struct referenced as PBAny
		{
			PBUnboundedArray arr = (PBUnboundedArray) v;
			c__event_details ret = new c__event_details();
			// Reads nine elements in declaration order. For example, arr[3] must hold a date for
			// event_date, and arr[9], the last element added, becomes booking_date. Changing the
			// field order without changing ToUnboundedAnyArray would cast elements to the wrong
			// types.
			ret.event_name = (PBString) (PBAny) arr[1];
			ret.on_behalf_of = (PBString) (PBAny) arr[2];
			ret.event_date = (PBDate) (PBAny) arr[3];
			ret.total_attendees = (PBLong) (PBAny) arr[4];
			ret.free_slots = (PBLong) (PBAny) arr[5];
			ret.maximum_slot = (PBLong) (PBAny) arr[6];
			ret.ws_status = (PBLong) (PBAny) arr[7];
			ret.ws_message = (PBString) (PBAny) arr[8];
			ret.booking_date = (PBDate) (PBAny) arr[9];
			return ret;
		}
		else	// normal attempt to explicit cast PBAny to struct (will throw an InvalidCastException if no such conversion exists)
		{
			return (c__event_details) v.Value;
		}
	}

	/// <summary>
	/// Adds the nine fields in the order the PBAny cast reads them: event_name is element 1 and
	/// booking_date is element 9.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(event_name));
		arr.Add(new PBAny(on_behalf_of));
		arr.Add(new PBAny(event_date));
		arr.Add(new PBAny(total_attendees));
		arr.Add(new PBAny(free_slots));
		arr.Add(new PBAny(maximum_slot));
		arr.Add(new PBAny(ws_status));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(booking_date));
		return arr;
    }
}

/// <summary>
/// PBDate fields appear here as DateTime and PBLong fields as int. The order matches the class's
/// declaration order because the sequential layout fixes the native offsets.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__event_details_ansi
{
	public string event_name;
	
	public string on_behalf_of;
	
	public DateTime event_date;
	
	public int total_attendees;
	
	public int free_slots;
	
	public int maximum_slot;
	
	public int ws_status;
	
	public string ws_message;
	
	public DateTime booking_date;
	
	public static implicit operator c__event_details_ansi ( c__event_details other)
	{
		c__event_details_ansi ret = new c__event_details_ansi();
		ret.event_name = (string) other.event_name;
		ret.on_behalf_of = (string) other.on_behalf_of;
		// Dates become DateTime by explicit cast, and the reverse operator casts them back to
		// PBDate.
		ret.event_date = (DateTime) other.event_date;
		ret.total_attendees = (int) other.total_attendees;
		ret.free_slots = (int) other.free_slots;
		ret.maximum_slot = (int) other.maximum_slot;
		ret.ws_status = (int) other.ws_status;
		ret.ws_message = (string) other.ws_message;
		ret.booking_date = (DateTime) other.booking_date;
		return ret;
	}
	
	public static implicit operator c__event_details ( c__event_details_ansi other)
	{
		c__event_details ret = new c__event_details();
		ret.event_name = (PBString) other.event_name;
		ret.on_behalf_of = (PBString) other.on_behalf_of;
		ret.event_date = (PBDate) other.event_date;
		ret.total_attendees = (PBLong) other.total_attendees;
		ret.free_slots = (PBLong) other.free_slots;
		ret.maximum_slot = (PBLong) other.maximum_slot;
		ret.ws_status = (PBLong) other.ws_status;
		ret.ws_message = (PBString) other.ws_message;
		ret.booking_date = (PBDate) other.booking_date;
		return ret;
	}
}

/// <summary>
/// Same nine fields in the same order as the ANSI form, with string fields marshalled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__event_details_unicode
{
	public string event_name;
	
	public string on_behalf_of;
	
	public DateTime event_date;
	
	public int total_attendees;
	
	public int free_slots;
	
	public int maximum_slot;
	
	public int ws_status;
	
	public string ws_message;
	
	public DateTime booking_date;
	
	public static implicit operator c__event_details_unicode ( c__event_details other)
	{
		c__event_details_unicode ret = new c__event_details_unicode();
		ret.event_name = (string) other.event_name;
		ret.on_behalf_of = (string) other.on_behalf_of;
		ret.event_date = (DateTime) other.event_date;
		ret.total_attendees = (int) other.total_attendees;
		ret.free_slots = (int) other.free_slots;
		ret.maximum_slot = (int) other.maximum_slot;
		ret.ws_status = (int) other.ws_status;
		ret.ws_message = (string) other.ws_message;
		ret.booking_date = (DateTime) other.booking_date;
		return ret;
	}
	
	public static implicit operator c__event_details ( c__event_details_unicode other)
	{
		c__event_details ret = new c__event_details();
		ret.event_name = (PBString) other.event_name;
		ret.on_behalf_of = (PBString) other.on_behalf_of;
		ret.event_date = (PBDate) other.event_date;
		ret.total_attendees = (PBLong) other.total_attendees;
		ret.free_slots = (PBLong) other.free_slots;
		ret.maximum_slot = (PBLong) other.maximum_slot;
		ret.ws_status = (PBLong) other.ws_status;
		ret.ws_message = (PBString) other.ws_message;
		ret.booking_date = (PBDate) other.booking_date;
		return ret;
	}
}

/// <summary>
/// This structure starts with two unbounded string arrays and only then its message and status. So
/// unlike document_list, its message comes before its status.
/// </summary>
[PBGroupAttribute("external_data_details", PBGroupType.UserDefinedExternal, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]

public class c__external_data_details : PBStructure
{
	/// <summary>
	/// field_name and data_value are separate arrays, and nothing in this class ties their lengths
	/// together.
	/// </summary>
	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray field_name = new PBUnboundedStringArray();

	[PBArrayAttribute(typeof(PBString))]
	public PBUnboundedStringArray data_value = new PBUnboundedStringArray();

	public PBString ws_message = PBString.DefaultValue;

	public PBLong ws_status = PBLong.DefaultValue;

	// default constructor
	public			c__external_data_details ()
	{
	}

	public override object Clone()
	{
    c__external_data_details newStruct = (c__external_data_details) base.Clone();
    // Both string arrays get their own Clone() call; ws_message and ws_status are plain
    // assignments.
    newStruct.field_name = (PBUnboundedStringArray) this.field_name.Clone();
    newStruct.data_value = (PBUnboundedStringArray) this.data_value.Clone();
    newStruct.ws_message = ws_message;
    newStruct.ws_status = ws_status;
    return newStruct;
	}

	public static explicit operator c__external_data_details ( PBAny v )
	{
  	if (v.Value is PBUnboundedArray) // handle cast from unbounded array to struct referenced as PBAny
		{
			PBUnboundedArray arr = (PBUnboundedArray) v;
			c__external_data_details ret = new c__external_data_details();
			// Element 1 is field_name and element 2 is data_value; both arrays pass through
			// PBArray. Element 3 is ws_message and element 4 is ws_status, the reverse of the
			// status-first order in c__document_list.
			ret.field_name = (PBUnboundedStringArray) (PBArray) (PBAny) arr[1];
			ret.data_value = (PBUnboundedStringArray) (PBArray) (PBAny) arr[2];
			ret.ws_message = (PBString) (PBAny) arr[3];
			ret.ws_status = (PBLong) (PBAny) arr[4];
			return ret;
		}
		else	// normal attempt to explicit cast PBAny to struct (will throw an InvalidCastException if no such conversion exists)
		{
			return (c__external_data_details) v.Value;
		}
	}

	/// <summary>
	/// Four elements in declaration order, matching the indices read by the PBAny cast.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(field_name));
		arr.Add(new PBAny(data_value));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(ws_status));
		return arr;
    }
}

/// <summary>
/// Only ws_message and ws_status exist here, in the class's order with the two arrays left out.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__external_data_details_ansi
{
	public string ws_message;
	
	public int ws_status;
	
	/// <summary>
	/// Both string arrays are dropped. A class built back from this struct has empty field_name and
	/// data_value arrays from their initializers.
	/// </summary>
	public static implicit operator c__external_data_details_ansi ( c__external_data_details other)
	{
		c__external_data_details_ansi ret = new c__external_data_details_ansi();
		ret.ws_message = (string) other.ws_message;
		ret.ws_status = (int) other.ws_status;
		return ret;
	}
	
	public static implicit operator c__external_data_details ( c__external_data_details_ansi other)
	{
		c__external_data_details ret = new c__external_data_details();
		ret.ws_message = (PBString) other.ws_message;
		ret.ws_status = (PBLong) other.ws_status;
		return ret;
	}
}

/// <summary>
/// Unicode counterpart with the same two fields in the same order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__external_data_details_unicode
{
	public string ws_message;
	
	public int ws_status;
	
	public static implicit operator c__external_data_details_unicode ( c__external_data_details other)
	{
		c__external_data_details_unicode ret = new c__external_data_details_unicode();
		ret.ws_message = (string) other.ws_message;
		ret.ws_status = (int) other.ws_status;
		return ret;
	}
	
	public static implicit operator c__external_data_details ( c__external_data_details_unicode other)
	{
		c__external_data_details ret = new c__external_data_details();
		ret.ws_message = (PBString) other.ws_message;
		ret.ws_status = (PBLong) other.ws_status;
		return ret;
	}
}

/// <summary>
/// The list holds an array of c__external_data_details, followed by its own message and status.
/// </summary>
[PBGroupAttribute("external_data_list", PBGroupType.UserDefinedExternal, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]

public class c__external_data_list : PBStructure
{
	/// <summary>
	/// The element type in the attribute must match the one passed to the PBUnboundedArray
	/// constructor.
	/// </summary>
	[PBArrayAttribute(typeof(c__external_data_details))]
	public PBUnboundedArray external_data_dets = new PBUnboundedArray(typeof(c__external_data_details));

	public PBString ws_message = PBString.DefaultValue;

	public PBLong ws_status = PBLong.DefaultValue;

	// default constructor
	public			c__external_data_list ()
	{
	}

	public override object Clone()
	{
    c__external_data_list newStruct = (c__external_data_list) base.Clone();
    // The array of detail records gets its own Clone() call, so the result holds the returned
    // array rather than the source's reference.
    newStruct.external_data_dets = (PBUnboundedArray) this.external_data_dets.Clone();
    newStruct.ws_message = ws_message;
    newStruct.ws_status = ws_status;
    return newStruct;
	}

	public static explicit operator c__external_data_list ( PBAny v )
	{
  	if (v.Value is PBUnboundedArray) // handle cast from unbounded array to struct referenced as PBAny
		{
			PBUnboundedArray arr = (PBUnboundedArray) v;
			c__external_data_list ret = new c__external_data_list();
			// Element 1 is the detail array, passed through PBArray, then element 2 is ws_message
			// and element 3 is ws_status.
			ret.external_data_dets = (PBUnboundedArray) (PBArray) (PBAny) arr[1];
			ret.ws_message = (PBString) (PBAny) arr[2];
			ret.ws_status = (PBLong) (PBAny) arr[3];
			return ret;
		}
		else	// normal attempt to explicit cast PBAny to struct (will throw an InvalidCastException if no such conversion exists)
		{
			return (c__external_data_list) v.Value;
		}
	}

	/// <summary>
	/// Adds the detail array first, then message and status, the order the PBAny cast above
	/// expects.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
		arr.Add(new PBAny(external_data_dets));
		arr.Add(new PBAny(ws_message));
		arr.Add(new PBAny(ws_status));
		return arr;
    }
}

/// <summary>
/// Carries only ws_message and ws_status. external_data_dets has no field here, so a struct round
/// trip loses every detail record.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__external_data_list_ansi
{
	public string ws_message;
	
	public int ws_status;
	
	public static implicit operator c__external_data_list_ansi ( c__external_data_list other)
	{
		c__external_data_list_ansi ret = new c__external_data_list_ansi();
		ret.ws_message = (string) other.ws_message;
		ret.ws_status = (int) other.ws_status;
		return ret;
	}
	
	/// <summary>
	/// The rebuilt list's external_data_dets stays at the empty array from its field initializer.
	/// </summary>
	public static implicit operator c__external_data_list ( c__external_data_list_ansi other)
	{
		c__external_data_list ret = new c__external_data_list();
		ret.ws_message = (PBString) other.ws_message;
		ret.ws_status = (PBLong) other.ws_status;
		return ret;
	}
}

/// <summary>
/// Same two fields as the ANSI form, with the string marshalled as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__external_data_list_unicode
{
	public string ws_message;
	
	public int ws_status;
	
	public static implicit operator c__external_data_list_unicode ( c__external_data_list other)
	{
		c__external_data_list_unicode ret = new c__external_data_list_unicode();
		ret.ws_message = (string) other.ws_message;
		ret.ws_status = (int) other.ws_status;
		return ret;
	}
	
	/// <summary>
	/// As with the ANSI form, only message and status come back and the detail array stays empty.
	/// </summary>
	public static implicit operator c__external_data_list ( c__external_data_list_unicode other)
	{
		c__external_data_list ret = new c__external_data_list();
		ret.ws_message = (PBString) other.ws_message;
		ret.ws_status = (PBLong) other.ws_status;
		return ret;
	}
}
