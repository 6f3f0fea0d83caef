/*
 * Defines five record shapes (attribute summary detail and list, audit detail and list, booking
 * detail) as PowerBuilder structure classes, each paired with sequential-layout structs for native
 * marshaling. Each class can be copied with Clone, built from a PBAny that holds either an
 * instance or a positional array, and flattened back into such an array by ToUnboundedAnyArray.
 * Those last two must read and write fields in the same order. The `_ansi` and `_unicode` structs
 * convert to and from their class implicitly, field by field. The list structs carry only the
 * scalar fields, so their detail arrays are lost when converting through them.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// One attribute summary row held as PB values. The declaration order of the eight fields is also
/// the slot order used by the PBAny conversion and by ToUnboundedAnyArray.
/// </summary>
[PBGroupAttribute ("attrib_sum_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__attrib_sum_details : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Every field starts at its PB default value, so a freshly constructed instance has no unset
	/// members.
	/// </summary>
	public PBString type_txt = PBString.DefaultValue;
	public PBString type_desc = PBString.DefaultValue;
	public PBLong type_cnt = PBLong.DefaultValue;
	public PBString type_key = PBString.DefaultValue;
	public PBString status_ind = PBString.DefaultValue;
	public PBLong type_code = PBLong.DefaultValue;
	public PBString form_name = PBString.DefaultValue;
	public PBString key_name = PBString.DefaultValue;

	/// <summary>
	/// base.Clone produces the new object, then each field is reassigned from this one so the copy
	/// carries current values. A field added to the class must also be added here.
	/// </summary>
	public override object Clone ()
	{
		c__attrib_sum_details obj = (c__attrib_sum_details)base.Clone ();
		obj.type_txt = this.type_txt;
		obj.type_desc = this.type_desc;
		obj.type_cnt = this.type_cnt;
		obj.type_key = this.type_key;
		obj.status_ind = this.status_ind;
		obj.type_code = this.type_code;
		obj.form_name = this.form_name;
		obj.key_name = this.key_name;
		return obj;
	}

	/// <summary>
	/// Accepts two shapes of PBAny: a positional array of field values, or an Any that already
	/// wraps an instance of this class.
	/// </summary>
	public static explicit operator c__attrib_sum_details (PBAny v)
	{
		// Array slots are 1-based and follow declaration order. For example, pbarray[3] becomes
		// type_cnt and pbarray[8] becomes key_name. Each slot is cast through PBAny to the field's
		// PB type.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray pbarray = (PBUnboundedArray)v;
			c__attrib_sum_details ret = new c__attrib_sum_details ();
			ret.type_txt = (PBString)(PBAny)pbarray[1];
			ret.type_desc = (PBString)(PBAny)pbarray[2];
			ret.type_cnt = (PBLong)(PBAny)pbarray[3];
			ret.type_key = (PBString)(PBAny)pbarray[4];
			ret.status_ind = (PBString)(PBAny)pbarray[5];
			ret.type_code = (PBLong)(PBAny)pbarray[6];
			ret.form_name = (PBString)(PBAny)pbarray[7];
			ret.key_name = (PBString)(PBAny)pbarray[8];
			return ret;
		}
		// Not an array, so the wrapped value is cast directly. By C# cast rules, an object of
		// another type throws InvalidCastException and null gives null.
		return (c__attrib_sum_details)v.Value;
	}

	/// <summary>
	/// Inverse of the array branch above. Values are appended in the same order that branch reads
	/// them back, so reordering either side alone shifts values into the wrong fields.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray ();
		ret.Add (new PBAny (this.type_txt));
		ret.Add (new PBAny (this.type_desc));
		ret.Add (new PBAny (this.type_cnt));
		ret.Add (new PBAny (this.type_key));
		ret.Add (new PBAny (this.status_ind));
		ret.Add (new PBAny (this.type_code));
		ret.Add (new PBAny (this.form_name));
		ret.Add (new PBAny (this.key_name));
		return ret;
	}
}

/// <summary>
/// Sequential layout with one-byte packing and the default CharSet, so string fields marshal as
/// ANSI text when passed to native code. Field order and types have to match the native side's
/// layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__attrib_sum_details_ansi
{
	public string type_txt;
	public string type_desc;
	/// <summary>
	/// PBLong values are carried as 32-bit ints in the native layout.
	/// </summary>
	public int type_cnt;
	public string type_key;
	public string status_ind;
	public int type_code;
	public string form_name;
	public string key_name;

	/// <summary>
	/// Copies each field by explicit cast from its PB type to the plain .NET type. No range or null
	/// checks are made here.
	/// </summary>
	public static implicit operator c__attrib_sum_details_ansi (c__attrib_sum_details other)
	{
		c__attrib_sum_details_ansi ret = new c__attrib_sum_details_ansi ();
		ret.type_txt = (string)other.type_txt;
		ret.type_desc = (string)other.type_desc;
		ret.type_cnt = (int)other.type_cnt;
		ret.type_key = (string)other.type_key;
		ret.status_ind = (string)other.status_ind;
		ret.type_code = (int)other.type_code;
		ret.form_name = (string)other.form_name;
		ret.key_name = (string)other.key_name;
		return ret;
	}

	/// <summary>
	/// Reverse direction. It builds a new class instance and wraps each plain value back in its PB
	/// type.
	/// </summary>
	public static implicit operator c__attrib_sum_details (c__attrib_sum_details_ansi other)
	{
		c__attrib_sum_details ret = new c__attrib_sum_details ();
		ret.type_txt = (PBString)other.type_txt;
		ret.type_desc = (PBString)other.type_desc;
		ret.type_cnt = (PBLong)other.type_cnt;
		ret.type_key = (PBString)other.type_key;
		ret.status_ind = (PBString)other.status_ind;
		ret.type_code = (PBLong)other.type_code;
		ret.form_name = (PBString)other.form_name;
		ret.key_name = (PBString)other.key_name;
		return ret;
	}
}

/// <summary>
/// Same layout and fields as the ANSI struct, but CharSet.Unicode makes the string fields marshal
/// as UTF-16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__attrib_sum_details_unicode
{
	public string type_txt;
	public string type_desc;
	public int type_cnt;
	public string type_key;
	public string status_ind;
	public int type_code;
	public string form_name;
	public string key_name;

	/// <summary>
	/// Field-by-field copy out of the PB class, identical to the ANSI conversion.
	/// </summary>
	public static implicit operator c__attrib_sum_details_unicode (c__attrib_sum_details other)
	{
		c__attrib_sum_details_unicode ret = new c__attrib_sum_details_unicode ();
		ret.type_txt = (string)other.type_txt;
		ret.type_desc = (string)other.type_desc;
		ret.type_cnt = (int)other.type_cnt;
		ret.type_key = (string)other.type_key;
		ret.status_ind = (string)other.status_ind;
		ret.type_code = (int)other.type_code;
		ret.form_name = (string)other.form_name;
		ret.key_name = (string)other.key_name;
		return ret;
	}

	/// <summary>
	/// Rebuilds a class instance from the Unicode struct by casting each value back to its PB type.
	/// </summary>
	public static implicit operator c__attrib_sum_details (c__attrib_sum_details_unicode other)
	{
		c__attrib_sum_details ret = new c__attrib_sum_details ();
		ret.type_txt = (PBString)other.type_txt;
		ret.type_desc = (PBString)other.type_desc;
		ret.type_cnt = (PBLong)other.type_cnt;
		ret.type_key = (PBString)other.type_key;
		ret.status_ind = (PBString)other.status_ind;
		ret.type_code = (PBLong)other.type_code;
		ret.form_name = (PBString)other.form_name;
		ret.key_name = (PBString)other.key_name;
		return ret;
	}
}

/// <summary>
/// Wraps a list of attribute summary rows together with a status code, a message and an address id.
/// </summary>
[PBGroupAttribute ("attrib_sum_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__attrib_sum_list : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// The attribute records the element type of the array. The initializer gives every new
	/// instance an empty array rather than null.
	/// </summary>
	[PBArrayAttribute (typeof(c__attrib_sum_details))]
	public PBUnboundedArray attrib_sum_det = new PBUnboundedArray (typeof(c__attrib_sum_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBLong address_id = PBLong.DefaultValue;

	/// <summary>
	/// The array is cloned instead of assigned, so the copy holds its own array object and does not
	/// share this one's.
	/// </summary>
	public override object Clone ()
	{
		c__attrib_sum_list obj = (c__attrib_sum_list)base.Clone ();
		obj.attrib_sum_det = (PBUnboundedArray)this.attrib_sum_det.Clone ();
		obj.ws_status = this.ws_status;
		obj.ws_message = this.ws_message;
		obj.address_id = this.address_id;
		return obj;
	}

	public static explicit operator c__attrib_sum_list (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray pbarray = (PBUnboundedArray)v;
			c__attrib_sum_list ret = new c__attrib_sum_list ();
			// Slot 1 holds the whole detail array, taken as an array without converting its
			// elements.
			ret.attrib_sum_det = (PBUnboundedArray)(PBAny)pbarray[1];
			ret.ws_status = (PBLong)(PBAny)pbarray[2];
			ret.ws_message = (PBString)(PBAny)pbarray[3];
			ret.address_id = (PBLong)(PBAny)pbarray[4];
			return ret;
		}
		return (c__attrib_sum_list)v.Value;
	}

	/// <summary>
	/// Writes the array first, then the scalars, matching the slot order read by the explicit
	/// operator.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray ();
		ret.Add (new PBAny (this.attrib_sum_det));
		ret.Add (new PBAny (this.ws_status));
		ret.Add (new PBAny (this.ws_message));
		ret.Add (new PBAny (this.address_id));
		return ret;
	}
}

/// <summary>
/// The native layout holds only the three scalar fields and has no member for the detail array.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__attrib_sum_list_ansi
{
	public int ws_status;
	public string ws_message;
	public int address_id;

	/// <summary>
	/// attrib_sum_det is not copied, so detail rows never reach the native struct.
	/// </summary>
	public static implicit operator c__attrib_sum_list_ansi (c__attrib_sum_list other)
	{
		c__attrib_sum_list_ansi ret = new c__attrib_sum_list_ansi ();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.address_id = (int)other.address_id;
		return ret;
	}

	/// <summary>
	/// The result keeps the empty array from the field initializer, so a round trip through this
	/// struct comes back with no detail rows.
	/// </summary>
	public static implicit operator c__attrib_sum_list (c__attrib_sum_list_ansi other)
	{
		c__attrib_sum_list ret = new c__attrib_sum_list ();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		ret.address_id = (PBLong)other.address_id;
		return ret;
	}
}

/// <summary>
/// Unicode variant of the scalar-only list layout. It behaves like the ANSI one apart from UTF-16
/// strings.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__attrib_sum_list_unicode
{
	public int ws_status;
	public string ws_message;
	public int address_id;

	public static implicit operator c__attrib_sum_list_unicode (c__attrib_sum_list other)
	{
		c__attrib_sum_list_unicode ret = new c__attrib_sum_list_unicode ();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		ret.address_id = (int)other.address_id;
		return ret;
	}

	/// <summary>
	/// As with the ANSI struct, the returned list has an empty detail array.
	/// </summary>
	public static implicit operator c__attrib_sum_list (c__attrib_sum_list_unicode other)
	{
		c__attrib_sum_list ret = new c__attrib_sum_list ();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		ret.address_id = (PBLong)other.address_id;
		return ret;
	}
}

/// <summary>
/// One audit entry: a timestamp, the field and operation, the before and after values, and
/// descriptive text fields.
/// </summary>
[PBGroupAttribute ("audit_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__audit_details : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// The only date-and-time field here. It is the first slot in the positional array and the
	/// first member in the native layout.
	/// </summary>
	public PBDateTime audit_date = PBDateTime.DefaultValue;
	public PBString audit_field = PBString.DefaultValue;
	public PBString audit_operation = PBString.DefaultValue;
	public PBString before_data = PBString.DefaultValue;
	public PBString after_data = PBString.DefaultValue;
	public PBString audit_officer = PBString.DefaultValue;
	public PBString audit_type = PBString.DefaultValue;
	public PBString audit_description = PBString.DefaultValue;
	public PBString audit_level = PBString.DefaultValue;

	/// <summary>
	/// Same pattern as the other Clone overrides: every field is reassigned after base.Clone.
	/// </summary>
	public override object Clone ()
	{
		c__audit_details obj = (c__audit_details)base.Clone ();
		obj.audit_date = this.audit_date;
		obj.audit_field = this.audit_field;
		obj.audit_operation = this.audit_operation;
		obj.before_data = this.before_data;
		obj.after_data = this.after_data;
		obj.audit_officer = this.audit_officer;
		obj.audit_type = this.audit_type;
		obj.audit_description = this.audit_description;
		obj.audit_level = this.audit_level;
		return obj;
	}

	public static explicit operator c__audit_details (PBAny v)
	{
		// Nine slots in declaration order. pbarray[1] must convert to PBDateTime and slots 2 to 9
		// to PBString, for example pbarray[4] to before_data.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray pbarray = (PBUnboundedArray)v;
			c__audit_details ret = new c__audit_details ();
			ret.audit_date = (PBDateTime)(PBAny)pbarray[1];
			ret.audit_field = (PBString)(PBAny)pbarray[2];
			ret.audit_operation = (PBString)(PBAny)pbarray[3];
			ret.before_data = (PBString)(PBAny)pbarray[4];
			ret.after_data = (PBString)(PBAny)pbarray[5];
			ret.audit_officer = (PBString)(PBAny)pbarray[6];
			ret.audit_type = (PBString)(PBAny)pbarray[7];
			ret.audit_description = (PBString)(PBAny)pbarray[8];
			ret.audit_level = (PBString)(PBAny)pbarray[9];
			return ret;
		}
		// Direct cast when the Any wraps an instance rather than an array.
		return (c__audit_details)v.Value;
	}

	/// <summary>
	/// Appends the nine values in the order the array branch reads them.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray ();
		ret.Add (new PBAny (this.audit_date));
		ret.Add (new PBAny (this.audit_field));
		ret.Add (new PBAny (this.audit_operation));
		ret.Add (new PBAny (this.before_data));
		ret.Add (new PBAny (this.after_data));
		ret.Add (new PBAny (this.audit_officer));
		ret.Add (new PBAny (this.audit_type));
		ret.Add (new PBAny (this.audit_description));
		ret.Add (new PBAny (this.audit_level));
		return ret;
	}
}

/// <summary>
/// ANSI native layout of an audit entry. The PB date-time becomes a System.DateTime member.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__audit_details_ansi
{
	public DateTime audit_date;
	public string audit_field;
	public string audit_operation;
	public string before_data;
	public string after_data;
	public string audit_officer;
	public string audit_type;
	public string audit_description;
	public string audit_level;

	public static implicit operator c__audit_details_ansi (c__audit_details other)
	{
		c__audit_details_ansi ret = new c__audit_details_ansi ();
		// PBDateTime is converted by explicit cast to DateTime, and back to PBDateTime on the
		// return trip.
		ret.audit_date = (DateTime)other.audit_date;
		ret.audit_field = (string)other.audit_field;
		ret.audit_operation = (string)other.audit_operation;
		ret.before_data = (string)other.before_data;
		ret.after_data = (string)other.after_data;
		ret.audit_officer = (string)other.audit_officer;
		ret.audit_type = (string)other.audit_type;
		ret.audit_description = (string)other.audit_description;
		ret.audit_level = (string)other.audit_level;
		return ret;
	}

	public static implicit operator c__audit_details (c__audit_details_ansi other)
	{
		c__audit_details ret = new c__audit_details ();
		ret.audit_date = (PBDateTime)other.audit_date;
		ret.audit_field = (PBString)other.audit_field;
		ret.audit_operation = (PBString)other.audit_operation;
		ret.before_data = (PBString)other.before_data;
		ret.after_data = (PBString)other.after_data;
		ret.audit_officer = (PBString)other.audit_officer;
		ret.audit_type = (PBString)other.audit_type;
		ret.audit_description = (PBString)other.audit_description;
		ret.audit_level = (PBString)other.audit_level;
		return ret;
	}
}

/// <summary>
/// UTF-16 variant of the audit entry layout with the same member order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__audit_details_unicode
{
	public DateTime audit_date;
	public string audit_field;
	public string audit_operation;
	public string before_data;
	public string after_data;
	public string audit_officer;
	public string audit_type;
	public string audit_description;
	public string audit_level;

	public static implicit operator c__audit_details_unicode (c__audit_details other)
	{
		c__audit_details_unicode ret = new c__audit_details_unicode ();
		ret.audit_date = (DateTime)other.audit_date;
		ret.audit_field = (string)other.audit_field;
		ret.audit_operation = (string)other.audit_operation;
		ret.before_data = (string)other.before_data;
		ret.after_data = (string)other.after_data;
		ret.audit_officer = (string)other.audit_officer;
		ret.audit_type = (string)other.audit_type;
		ret.audit_description = (string)other.audit_description;
		ret.audit_level = (string)other.audit_level;
		return ret;
	}

	/// <summary>
	/// Rebuilds a class instance from the Unicode struct, casting each member back to its PB type.
	/// </summary>
	public static implicit operator c__audit_details (c__audit_details_unicode other)
	{
		c__audit_details ret = new c__audit_details ();
		ret.audit_date = (PBDateTime)other.audit_date;
		ret.audit_field = (PBString)other.audit_field;
		ret.audit_operation = (PBString)other.audit_operation;
		ret.before_data = (PBString)other.before_data;
		ret.after_data = (PBString)other.after_data;
		ret.audit_officer = (PBString)other.audit_officer;
		ret.audit_type = (PBString)other.audit_type;
		ret.audit_description = (PBString)other.audit_description;
		ret.audit_level = (PBString)other.audit_level;
		return ret;
	}
}

/// <summary>
/// Audit list: status code, message and an array of audit entries. Unlike the attribute list, the
/// array comes last, so its positional slot is 3, not 1.
/// </summary>
[PBGroupAttribute ("audit_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__audit_list : Sybase.PowerBuilder.PBStructure
{
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// Element type is recorded for the runtime. The array starts empty on every new instance.
	/// </summary>
	[PBArrayAttribute (typeof(c__audit_details))]
	public PBUnboundedArray audit_dets = new PBUnboundedArray (typeof(c__audit_details));

	/// <summary>
	/// The audit array is cloned so the copy does not share the original array object.
	/// </summary>
	public override object Clone ()
	{
		c__audit_list obj = (c__audit_list)base.Clone ();
		obj.ws_status = this.ws_status;
		obj.ws_message = this.ws_message;
		obj.audit_dets = (PBUnboundedArray)this.audit_dets.Clone ();
		return obj;
	}

	public static explicit operator c__audit_list (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray pbarray = (PBUnboundedArray)v;
			c__audit_list ret = new c__audit_list ();
			// Slot order is status, message, then the entry array at slot 3.
			ret.ws_status = (PBLong)(PBAny)pbarray[1];
			ret.ws_message = (PBString)(PBAny)pbarray[2];
			ret.audit_dets = (PBUnboundedArray)(PBAny)pbarray[3];
			return ret;
		}
		return (c__audit_list)v.Value;
	}

	/// <summary>
	/// Appends in the order status, message, array, matching the slot reads above.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray ();
		ret.Add (new PBAny (this.ws_status));
		ret.Add (new PBAny (this.ws_message));
		ret.Add (new PBAny (this.audit_dets));
		return ret;
	}
}

/// <summary>
/// The native layout keeps only status and message. The audit entries have no place in it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__audit_list_ansi
{
	public int ws_status;
	public string ws_message;

	public static implicit operator c__audit_list_ansi (c__audit_list other)
	{
		c__audit_list_ansi ret = new c__audit_list_ansi ();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		return ret;
	}

	/// <summary>
	/// The returned list keeps its initializer's empty audit_dets, so entries are lost through this
	/// struct.
	/// </summary>
	public static implicit operator c__audit_list (c__audit_list_ansi other)
	{
		c__audit_list ret = new c__audit_list ();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}

/// <summary>
/// Unicode counterpart of the status and message layout.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Unicode)]
public struct c__audit_list_unicode
{
	public int ws_status;
	public string ws_message;

	public static implicit operator c__audit_list_unicode (c__audit_list other)
	{
		c__audit_list_unicode ret = new c__audit_list_unicode ();
		ret.ws_status = (int)other.ws_status;
		ret.ws_message = (string)other.ws_message;
		return ret;
	}

	/// <summary>
	/// As with the ANSI form, the audit array comes back empty.
	/// </summary>
	public static implicit operator c__audit_list (c__audit_list_unicode other)
	{
		c__audit_list ret = new c__audit_list ();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}

/// <summary>
/// One day's booking figures: date, available and booked counts, a stopped-service flag text and a
/// reason.
/// </summary>
[PBGroupAttribute ("booking_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__booking_details : Sybase.PowerBuilder.PBStructure
{
	public PBDate booking_date = PBDate.DefaultValue;
	public PBLong available_count = PBLong.DefaultValue;
	public PBLong booked_count = PBLong.DefaultValue;
	public PBString service_stopped = PBString.DefaultValue;
	public PBString reason = PBString.DefaultValue;

	/// <summary>
	/// Reassigns all five fields onto the base.Clone result.
	/// </summary>
	public override object Clone ()
	{
		c__booking_details obj = (c__booking_details)base.Clone ();
		obj.booking_date = this.booking_date;
		obj.available_count = this.available_count;
		obj.booked_count = this.booked_count;
		obj.service_stopped = this.service_stopped;
		obj.reason = this.reason;
		return obj;
	}

	/// <summary>
	/// Five slots in declaration order. pbarray[1] must convert to PBDate, slots 2 and 3 to PBLong,
	/// and slots 4 and 5 to PBString.
	/// </summary>
	public static explicit operator c__booking_details (PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray pbarray = (PBUnboundedArray)v;
			c__booking_details ret = new c__booking_details ();
			ret.booking_date = (PBDate)(PBAny)pbarray[1];
			ret.available_count = (PBLong)(PBAny)pbarray[2];
			ret.booked_count = (PBLong)(PBAny)pbarray[3];
			ret.service_stopped = (PBString)(PBAny)pbarray[4];
			ret.reason = (PBString)(PBAny)pbarray[5];
			return ret;
		}
		// Direct cast when the Any wraps an instance rather than an array.
		return (c__booking_details)v.Value;
	}

	/// <summary>
	/// Appends the five values in the order the array branch reads them.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray ()
	{
		PBUnboundedAnyArray ret = new PBUnboundedAnyArray ();
		ret.Add (new PBAny (this.booking_date));
		ret.Add (new PBAny (this.available_count));
		ret.Add (new PBAny (this.booked_count));
		ret.Add (new PBAny (this.service_stopped));
		ret.Add (new PBAny (this.reason));
		return ret;
	}
}

/// <summary>
/// ANSI native layout of a booking row. Unlike the other detail structures, no Unicode layout is
/// declared for it here.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__booking_details_ansi
{
	/// <summary>
	/// The class holds a PBDate, but the native member is a full DateTime. It is converted by cast
	/// in each direction below.
	/// </summary>
	public DateTime booking_date;
	public int available_count;
	public int booked_count;
	public string service_stopped;
	public string reason;

	/// <summary>
	/// Casts the PB date to DateTime and the PB longs to ints for the native struct.
	/// </summary>
	public static implicit operator c__booking_details_ansi (c__booking_details other)
	{
		c__booking_details_ansi ret = new c__booking_details_ansi ();
		ret.booking_date = (DateTime)other.booking_date;
		ret.available_count = (int)other.available_count;
		ret.booked_count = (int)other.booked_count;
		ret.service_stopped = (string)other.service_stopped;
		ret.reason = (string)other.reason;
		return ret;
	}

	/// <summary>
	/// Builds the class back, casting the DateTime to PBDate and the ints to PBLong.
	/// </summary>
	public static implicit operator c__booking_details (c__booking_details_ansi other)
	{
		c__booking_details ret = new c__booking_details ();
		ret.booking_date = (PBDate)other.booking_date;
		ret.available_count = (PBLong)other.available_count;
		ret.booked_count = (PBLong)other.booked_count;
		ret.service_stopped = (PBString)other.service_stopped;
		ret.reason = (PBString)other.reason;
		return ret;
	}
}
