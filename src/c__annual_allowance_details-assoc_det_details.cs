/*
 * Holds three record types, each as a PBStructure subclass with matching ANSI and Unicode flat
 * structs for native marshaling: annual allowance details with a nested list of history entries, a
 * single history entry, and a ten-slot associated-details record. Within each class,
 * ToUnboundedAnyArray and the explicit PBAny operator turn the record into a positional array and
 * back, and Clone produces a field-by-field copy. The implicit operators on each flat struct move
 * data between it and its class in both directions, one field at a time.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Class form of the annual allowance details record, carrying a nested history list that the flat
/// structs below cannot hold.
/// </summary>
[PBGroup("annual_allowance_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__annual_allowance_details: PBStructure 
{
	/// <summary>
	/// Starts from base.Clone, then reassigns every declared field from this instance. A field
	/// added to the class must also be added here, or the copy will not get its value from this
	/// method.
	/// </summary>
	public override object Clone()
	{
		c__annual_allowance_details __pb_copy;
		__pb_copy = (c__annual_allowance_details)base.Clone();
		__pb_copy.address_id = this.address_id;
		__pb_copy.property_no = this.property_no;
		__pb_copy.address_details = this.address_details;
		// The history array is the only field given its own Clone call, so the copy receives the
		// array's clone rather than the original's reference. The scalar fields are assigned as
		// they stand.
		__pb_copy.allowance_history = (PBUnboundedArray)this.allowance_history.Clone();
		__pb_copy.ws_message = this.ws_message;
		__pb_copy.ws_status = this.ws_status;
		__pb_copy.available_text = this.available_text;
		__pb_copy.srf_description = this.srf_description;
		__pb_copy.annual_allowance_count = this.annual_allowance_count;
		__pb_copy.available_count = this.available_count;
		return __pb_copy;
	}

	/// <summary>
	/// Accepts either a positional array of ten values or a boxed instance of this class. In the
	/// array form, element 1 becomes address_id, element 4 the nested history array and element 10
	/// available_count, matching the order ToUnboundedAnyArray writes.
	/// </summary>
	public static explicit operator c__annual_allowance_details(PBAny v)
	{
		// A null Value fails this test and falls to the else branch, where casting null gives a
		// null result rather than an exception.
		if(v.Value is PBUnboundedArray)
		{
			PBUnboundedArray __pb_array;
			__pb_array = (PBUnboundedArray)v;
			c__annual_allowance_details __pb_struct;
			__pb_struct = new c__annual_allowance_details();
			// Indices start at 1, not 0. Each element is unwrapped as PBAny before it is converted
			// to the field's PB type.
			__pb_struct.address_id = (PBInt)(PBAny)__pb_array[1];
			__pb_struct.property_no = (PBString)(PBAny)__pb_array[2];
			__pb_struct.address_details = (PBString)(PBAny)__pb_array[3];
			// The history slot is converted in two array steps, first to PBArray and then to
			// PBUnboundedArray, so element 4 must hold an array value.
			__pb_struct.allowance_history = (PBUnboundedArray)(PBArray)(PBAny)__pb_array[4];
			__pb_struct.ws_message = (PBString)(PBAny)__pb_array[5];
			__pb_struct.ws_status = (PBInt)(PBAny)__pb_array[6];
			__pb_struct.available_text = (PBString)(PBAny)__pb_array[7];
			__pb_struct.srf_description = (PBString)(PBAny)__pb_array[8];
			__pb_struct.annual_allowance_count = (PBLong)(PBAny)__pb_array[9];
			__pb_struct.available_count = (PBLong)(PBAny)__pb_array[10];
			return __pb_struct;
		}
		else
		{
			// Any other Value is treated as an already built instance of this class. A Value of a
			// different type makes this reference cast throw InvalidCastException.
			return (c__annual_allowance_details)v.Value;
		}
	}

	/// <summary>
	/// Packs the ten fields into a positional array in declaration order. The explicit PBAny
	/// operator reads the same positions back starting at 1, so adding, removing or reordering a
	/// field means changing both methods together.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray __pb_array;
		__pb_array = new PBUnboundedAnyArray();
		__pb_array.Add(new PBAny(this.address_id));
		__pb_array.Add(new PBAny(this.property_no));
		__pb_array.Add(new PBAny(this.address_details));
		// The history array is wrapped whole as one element, so the result is nested: element 4 is
		// itself an array of history records.
		__pb_array.Add(new PBAny(this.allowance_history));
		__pb_array.Add(new PBAny(this.ws_message));
		__pb_array.Add(new PBAny(this.ws_status));
		__pb_array.Add(new PBAny(this.available_text));
		__pb_array.Add(new PBAny(this.srf_description));
		__pb_array.Add(new PBAny(this.annual_allowance_count));
		__pb_array.Add(new PBAny(this.available_count));
		return __pb_array;
	}

	/// <summary>
	/// Fields start at the PB default values rather than null. Their order here matches the
	/// positional order used by the two conversion methods above.
	/// </summary>
	public PBInt address_id = PBInt.DefaultValue;
	public PBString property_no = PBString.DefaultValue;
	public PBString address_details = PBString.DefaultValue;
	/// <summary>
	/// Names c__annual_allowance_history as the element type, the same type the array is created
	/// with, so the elements of this list are meant to be history records.
	/// </summary>
	[PBArrayAttribute(typeof(c__annual_allowance_history))]
	public PBUnboundedArray allowance_history = new PBUnboundedArray(typeof(c__annual_allowance_history));
	public PBString ws_message = PBString.DefaultValue;
	public PBInt ws_status = PBInt.DefaultValue;
	public PBString available_text = PBString.DefaultValue;
	public PBString srf_description = PBString.DefaultValue;
	public PBLong annual_allowance_count = PBLong.DefaultValue;
	public PBLong available_count = PBLong.DefaultValue;
}

/// <summary>
/// Flat copy of the details record for native interop. Sequential layout with Pack = 1 keeps the
/// fields in declared order with no padding, and CharSet.Ansi makes the string fields marshal as
/// ANSI strings.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__annual_allowance_details_ansi
{
	/// <summary>
	/// Copies the nine scalar fields across. allowance_history has no counterpart here, so the
	/// history list is not carried into the native form.
	/// </summary>
	public static implicit operator c__annual_allowance_details_ansi(c__annual_allowance_details other)
	{
		c__annual_allowance_details_ansi ret;
		// PBInt values map to 16-bit fields and the PBLong counts to 32-bit fields, so those are
		// the widths the native side sees.
		ret.address_id = (System.Int16)other.address_id;
		ret.property_no = (System.String)other.property_no;
		ret.address_details = (System.String)other.address_details;
		ret.ws_message = (System.String)other.ws_message;
		ret.ws_status = (System.Int16)other.ws_status;
		ret.available_text = (System.String)other.available_text;
		ret.srf_description = (System.String)other.srf_description;
		ret.annual_allowance_count = (System.Int32)other.annual_allowance_count;
		ret.available_count = (System.Int32)other.available_count;
		return ret;
	}

	/// <summary>
	/// Rebuilds a class instance from the flat struct. Because the struct carries no history, the
	/// result's allowance_history is the new array from the field initializer, so a round trip
	/// through this struct drops any history entries.
	/// </summary>
	public static implicit operator c__annual_allowance_details(c__annual_allowance_details_ansi other)
	{
		c__annual_allowance_details ret = new c__annual_allowance_details();
		ret.address_id = (PBInt)other.address_id;
		ret.property_no = (PBString)other.property_no;
		ret.address_details = (PBString)other.address_details;
		ret.ws_message = (PBString)other.ws_message;
		ret.ws_status = (PBInt)other.ws_status;
		ret.available_text = (PBString)other.available_text;
		ret.srf_description = (PBString)other.srf_description;
		ret.annual_allowance_count = (PBLong)other.annual_allowance_count;
		ret.available_count = (PBLong)other.available_count;
		return ret;
	}
	/// <summary>
	/// Field order here sets the native memory layout and differs from the class: the history array
	/// is absent, so ws_message follows address_details directly.
	/// </summary>
	public System.Int16 address_id;
	public System.String property_no;
	public System.String address_details;
	public System.String ws_message;
	public System.Int16 ws_status;
	public System.String available_text;
	public System.String srf_description;
	public System.Int32 annual_allowance_count;
	public System.Int32 available_count;
}

/// <summary>
/// Same layout as the ANSI struct, but CharSet.Unicode makes the string fields marshal as UTF-16
/// wide strings. Use the struct whose character set matches the native function being called.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__annual_allowance_details_unicode
{
	/// <summary>
	/// Same nine-field copy as the ANSI version. The two must list the same fields so that either
	/// character set carries the same data.
	/// </summary>
	public static implicit operator c__annual_allowance_details_unicode(c__annual_allowance_details other)
	{
		c__annual_allowance_details_unicode ret;
		ret.address_id = (System.Int16)other.address_id;
		ret.property_no = (System.String)other.property_no;
		ret.address_details = (System.String)other.address_details;
		ret.ws_message = (System.String)other.ws_message;
		ret.ws_status = (System.Int16)other.ws_status;
		ret.available_text = (System.String)other.available_text;
		ret.srf_description = (System.String)other.srf_description;
		ret.annual_allowance_count = (System.Int32)other.annual_allowance_count;
		ret.available_count = (System.Int32)other.available_count;
		return ret;
	}

	/// <summary>
	/// As with the ANSI struct, the returned instance starts with a fresh history array and no
	/// entries from the struct.
	/// </summary>
	public static implicit operator c__annual_allowance_details(c__annual_allowance_details_unicode other)
	{
		c__annual_allowance_details ret = new c__annual_allowance_details();
		ret.address_id = (PBInt)other.address_id;
		ret.property_no = (PBString)other.property_no;
		ret.address_details = (PBString)other.address_details;
		ret.ws_message = (PBString)other.ws_message;
		ret.ws_status = (PBInt)other.ws_status;
		ret.available_text = (PBString)other.available_text;
		ret.srf_description = (PBString)other.srf_description;
		ret.annual_allowance_count = (PBLong)other.annual_allowance_count;
		ret.available_count = (PBLong)other.available_count;
		return ret;
	}
	public System.Int16 address_id;
	public System.String property_no;
	public System.String address_details;
	public System.String ws_message;
	public System.Int16 ws_status;
	public System.String available_text;
	public System.String srf_description;
	public System.Int32 annual_allowance_count;
	public System.Int32 available_count;
}

/// <summary>
/// One entry of the allowance history. Every field is held as text, including the date, datetime
/// and count fields, so readers get these values as strings rather than as date or numeric types.
/// </summary>
[PBGroup("annual_allowance_history", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__annual_allowance_history: PBStructure 
{
	/// <summary>
	/// Copies all eight string fields onto the base clone. With no nested array here, every field
	/// is a plain assignment.
	/// </summary>
	public override object Clone()
	{
		c__annual_allowance_history __pb_copy;
		__pb_copy = (c__annual_allowance_history)base.Clone();
		__pb_copy.srf_description = this.srf_description;
		__pb_copy.allowance_date = this.allowance_date;
		__pb_copy.number_used = this.number_used;
		__pb_copy.allowance_datetime = this.allowance_datetime;
		__pb_copy.service_code = this.service_code;
		__pb_copy.request_code = this.request_code;
		__pb_copy.function_code = this.function_code;
		__pb_copy.available_cnt = this.available_cnt;
		return __pb_copy;
	}

	/// <summary>
	/// Reads the positional layout from element 1, srf_description, through element 8,
	/// available_cnt, converting each to PBString. The else branch behaves as in the details
	/// record: it returns null for a null Value and throws for a Value of another type.
	/// </summary>
	public static explicit operator c__annual_allowance_history(PBAny v)
	{
		if(v.Value is PBUnboundedArray)
		{
			PBUnboundedArray __pb_array;
			__pb_array = (PBUnboundedArray)v;
			c__annual_allowance_history __pb_struct;
			__pb_struct = new c__annual_allowance_history();
			__pb_struct.srf_description = (PBString)(PBAny)__pb_array[1];
			__pb_struct.allowance_date = (PBString)(PBAny)__pb_array[2];
			__pb_struct.number_used = (PBString)(PBAny)__pb_array[3];
			__pb_struct.allowance_datetime = (PBString)(PBAny)__pb_array[4];
			__pb_struct.service_code = (PBString)(PBAny)__pb_array[5];
			__pb_struct.request_code = (PBString)(PBAny)__pb_array[6];
			__pb_struct.function_code = (PBString)(PBAny)__pb_array[7];
			__pb_struct.available_cnt = (PBString)(PBAny)__pb_array[8];
			return __pb_struct;
		}
		else
		{
			return (c__annual_allowance_history)v.Value;
		}
	}

	/// <summary>
	/// Writes the eight fields in the same order the explicit operator reads them; keep both in
	/// step when changing fields.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray __pb_array;
		__pb_array = new PBUnboundedAnyArray();
		__pb_array.Add(new PBAny(this.srf_description));
		__pb_array.Add(new PBAny(this.allowance_date));
		__pb_array.Add(new PBAny(this.number_used));
		__pb_array.Add(new PBAny(this.allowance_datetime));
		__pb_array.Add(new PBAny(this.service_code));
		__pb_array.Add(new PBAny(this.request_code));
		__pb_array.Add(new PBAny(this.function_code));
		__pb_array.Add(new PBAny(this.available_cnt));
		return __pb_array;
	}

	/// <summary>
	/// The declared order is the positional order used by the two conversion methods above.
	/// </summary>
	public PBString srf_description = PBString.DefaultValue;
	public PBString allowance_date = PBString.DefaultValue;
	public PBString number_used = PBString.DefaultValue;
	public PBString allowance_datetime = PBString.DefaultValue;
	public PBString service_code = PBString.DefaultValue;
	public PBString request_code = PBString.DefaultValue;
	public PBString function_code = PBString.DefaultValue;
	public PBString available_cnt = PBString.DefaultValue;
}

/// <summary>
/// ANSI flat form of a history entry. Since all eight fields are strings, the character set decides
/// how every field is marshaled.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__annual_allowance_history_ansi
{
	/// <summary>
	/// Straight string copy of all eight fields. Unlike the details struct, no field is left out in
	/// either direction.
	/// </summary>
	public static implicit operator c__annual_allowance_history_ansi(c__annual_allowance_history other)
	{
		c__annual_allowance_history_ansi ret;
		ret.srf_description = (System.String)other.srf_description;
		ret.allowance_date = (System.String)other.allowance_date;
		ret.number_used = (System.String)other.number_used;
		ret.allowance_datetime = (System.String)other.allowance_datetime;
		ret.service_code = (System.String)other.service_code;
		ret.request_code = (System.String)other.request_code;
		ret.function_code = (System.String)other.function_code;
		ret.available_cnt = (System.String)other.available_cnt;
		return ret;
	}

	public static implicit operator c__annual_allowance_history(c__annual_allowance_history_ansi other)
	{
		c__annual_allowance_history ret = new c__annual_allowance_history();
		ret.srf_description = (PBString)other.srf_description;
		ret.allowance_date = (PBString)other.allowance_date;
		ret.number_used = (PBString)other.number_used;
		ret.allowance_datetime = (PBString)other.allowance_datetime;
		ret.service_code = (PBString)other.service_code;
		ret.request_code = (PBString)other.request_code;
		ret.function_code = (PBString)other.function_code;
		ret.available_cnt = (PBString)other.available_cnt;
		return ret;
	}
	public System.String srf_description;
	public System.String allowance_date;
	public System.String number_used;
	public System.String allowance_datetime;
	public System.String service_code;
	public System.String request_code;
	public System.String function_code;
	public System.String available_cnt;
}

/// <summary>
/// UTF-16 counterpart of the ANSI history struct, with the same field order and the same
/// conversions.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__annual_allowance_history_unicode
{
	public static implicit operator c__annual_allowance_history_unicode(c__annual_allowance_history other)
	{
		c__annual_allowance_history_unicode ret;
		ret.srf_description = (System.String)other.srf_description;
		ret.allowance_date = (System.String)other.allowance_date;
		ret.number_used = (System.String)other.number_used;
		ret.allowance_datetime = (System.String)other.allowance_datetime;
		ret.service_code = (System.String)other.service_code;
		ret.request_code = (System.String)other.request_code;
		ret.function_code = (System.String)other.function_code;
		ret.available_cnt = (System.String)other.available_cnt;
		return ret;
	}

	public static implicit operator c__annual_allowance_history(c__annual_allowance_history_unicode other)
	{
		c__annual_allowance_history ret = new c__annual_allowance_history();
		ret.srf_description = (PBString)other.srf_description;
		ret.allowance_date = (PBString)other.allowance_date;
		ret.number_used = (PBString)other.number_used;
		ret.allowance_datetime = (PBString)other.allowance_datetime;
		ret.service_code = (PBString)other.service_code;
		ret.request_code = (PBString)other.request_code;
		ret.function_code = (PBString)other.function_code;
		ret.available_cnt = (PBString)other.available_cnt;
		return ret;
	}
	public System.String srf_description;
	public System.String allowance_date;
	public System.String number_used;
	public System.String allowance_datetime;
	public System.String service_code;
	public System.String request_code;
	public System.String function_code;
	public System.String available_cnt;
}

/// <summary>
/// Generic record of ten numbered text slots. Nothing in this class gives the slots distinct
/// meanings; it only stores and converts them.
/// </summary>
[PBGroup("assoc_det_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__assoc_det_details: PBStructure 
{
	/// <summary>
	/// Copies all ten slots. As in the other records, a new slot must be added here as well as to
	/// both conversion methods.
	/// </summary>
	public override object Clone()
	{
		c__assoc_det_details __pb_copy;
		__pb_copy = (c__assoc_det_details)base.Clone();
		__pb_copy.data_txt01 = this.data_txt01;
		__pb_copy.data_txt02 = this.data_txt02;
		__pb_copy.data_txt03 = this.data_txt03;
		__pb_copy.data_txt04 = this.data_txt04;
		__pb_copy.data_txt05 = this.data_txt05;
		__pb_copy.data_txt06 = this.data_txt06;
		__pb_copy.data_txt07 = this.data_txt07;
		__pb_copy.data_txt08 = this.data_txt08;
		__pb_copy.data_txt09 = this.data_txt09;
		__pb_copy.data_txt10 = this.data_txt10;
		return __pb_copy;
	}

	/// <summary>
	/// Element n of the positional array feeds slot n: for example, element 3 becomes data_txt03
	/// and element 10 becomes data_txt10. Non-array values go through the same direct cast and null
	/// handling as the other records.
	/// </summary>
	public static explicit operator c__assoc_det_details(PBAny v)
	{
		if(v.Value is PBUnboundedArray)
		{
			PBUnboundedArray __pb_array;
			__pb_array = (PBUnboundedArray)v;
			c__assoc_det_details __pb_struct;
			__pb_struct = new c__assoc_det_details();
			__pb_struct.data_txt01 = (PBString)(PBAny)__pb_array[1];
			__pb_struct.data_txt02 = (PBString)(PBAny)__pb_array[2];
			__pb_struct.data_txt03 = (PBString)(PBAny)__pb_array[3];
			__pb_struct.data_txt04 = (PBString)(PBAny)__pb_array[4];
			__pb_struct.data_txt05 = (PBString)(PBAny)__pb_array[5];
			__pb_struct.data_txt06 = (PBString)(PBAny)__pb_array[6];
			__pb_struct.data_txt07 = (PBString)(PBAny)__pb_array[7];
			__pb_struct.data_txt08 = (PBString)(PBAny)__pb_array[8];
			__pb_struct.data_txt09 = (PBString)(PBAny)__pb_array[9];
			__pb_struct.data_txt10 = (PBString)(PBAny)__pb_array[10];
			return __pb_struct;
		}
		else
		{
			return (c__assoc_det_details)v.Value;
		}
	}

	/// <summary>
	/// Emits the slots 01 to 10 in order, giving the positions the explicit operator reads back.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray __pb_array;
		__pb_array = new PBUnboundedAnyArray();
		__pb_array.Add(new PBAny(this.data_txt01));
		__pb_array.Add(new PBAny(this.data_txt02));
		__pb_array.Add(new PBAny(this.data_txt03));
		__pb_array.Add(new PBAny(this.data_txt04));
		__pb_array.Add(new PBAny(this.data_txt05));
		__pb_array.Add(new PBAny(this.data_txt06));
		__pb_array.Add(new PBAny(this.data_txt07));
		__pb_array.Add(new PBAny(this.data_txt08));
		__pb_array.Add(new PBAny(this.data_txt09));
		__pb_array.Add(new PBAny(this.data_txt10));
		return __pb_array;
	}

	/// <summary>
	/// Each slot starts at the PB string default, and the numbering matches the positional order.
	/// </summary>
	public PBString data_txt01 = PBString.DefaultValue;
	public PBString data_txt02 = PBString.DefaultValue;
	public PBString data_txt03 = PBString.DefaultValue;
	public PBString data_txt04 = PBString.DefaultValue;
	public PBString data_txt05 = PBString.DefaultValue;
	public PBString data_txt06 = PBString.DefaultValue;
	public PBString data_txt07 = PBString.DefaultValue;
	public PBString data_txt08 = PBString.DefaultValue;
	public PBString data_txt09 = PBString.DefaultValue;
	public PBString data_txt10 = PBString.DefaultValue;
}

/// <summary>
/// ANSI flat form of the ten slots, byte-packed in declared order.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
public struct c__assoc_det_details_ansi
{
	/// <summary>
	/// Copies every slot in both directions. No field is omitted, unlike the details struct.
	/// </summary>
	public static implicit operator c__assoc_det_details_ansi(c__assoc_det_details other)
	{
		c__assoc_det_details_ansi ret;
		ret.data_txt01 = (System.String)other.data_txt01;
		ret.data_txt02 = (System.String)other.data_txt02;
		ret.data_txt03 = (System.String)other.data_txt03;
		ret.data_txt04 = (System.String)other.data_txt04;
		ret.data_txt05 = (System.String)other.data_txt05;
		ret.data_txt06 = (System.String)other.data_txt06;
		ret.data_txt07 = (System.String)other.data_txt07;
		ret.data_txt08 = (System.String)other.data_txt08;
		ret.data_txt09 = (System.String)other.data_txt09;
		ret.data_txt10 = (System.String)other.data_txt10;
		return ret;
	}

	public static implicit operator c__assoc_det_details(c__assoc_det_details_ansi other)
	{
		c__assoc_det_details ret = new c__assoc_det_details();
		ret.data_txt01 = (PBString)other.data_txt01;
		ret.data_txt02 = (PBString)other.data_txt02;
		ret.data_txt03 = (PBString)other.data_txt03;
		ret.data_txt04 = (PBString)other.data_txt04;
		ret.data_txt05 = (PBString)other.data_txt05;
		ret.data_txt06 = (PBString)other.data_txt06;
		ret.data_txt07 = (PBString)other.data_txt07;
		ret.data_txt08 = (PBString)other.data_txt08;
		ret.data_txt09 = (PBString)other.data_txt09;
		ret.data_txt10 = (PBString)other.data_txt10;
		return ret;
	}
	public System.String data_txt01;
	public System.String data_txt02;
	public System.String data_txt03;
	public System.String data_txt04;
	public System.String data_txt05;
	public System.String data_txt06;
	public System.String data_txt07;
	public System.String data_txt08;
	public System.String data_txt09;
	public System.String data_txt10;
}

/// <summary>
/// UTF-16 flat form of the ten slots, with the same order and conversions as the ANSI struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__assoc_det_details_unicode
{
	public static implicit operator c__assoc_det_details_unicode(c__assoc_det_details other)
	{
		c__assoc_det_details_unicode ret;
		ret.data_txt01 = (System.String)other.data_txt01;
		ret.data_txt02 = (System.String)other.data_txt02;
		ret.data_txt03 = (System.String)other.data_txt03;
		ret.data_txt04 = (System.String)other.data_txt04;
		ret.data_txt05 = (System.String)other.data_txt05;
		ret.data_txt06 = (System.String)other.data_txt06;
		ret.data_txt07 = (System.String)other.data_txt07;
		ret.data_txt08 = (System.String)other.data_txt08;
		ret.data_txt09 = (System.String)other.data_txt09;
		ret.data_txt10 = (System.String)other.data_txt10;
		return ret;
	}

	public static implicit operator c__assoc_det_details(c__assoc_det_details_unicode other)
	{
		c__assoc_det_details ret = new c__assoc_det_details();
		ret.data_txt01 = (PBString)other.data_txt01;
		ret.data_txt02 = (PBString)other.data_txt02;
		ret.data_txt03 = (PBString)other.data_txt03;
		ret.data_txt04 = (PBString)other.data_txt04;
		ret.data_txt05 = (PBString)other.data_txt05;
		ret.data_txt06 = (PBString)other.data_txt06;
		ret.data_txt07 = (PBString)other.data_txt07;
		ret.data_txt08 = (PBString)other.data_txt08;
		ret.data_txt09 = (PBString)other.data_txt09;
		ret.data_txt10 = (PBString)other.data_txt10;
		return ret;
	}
	public System.String data_txt01;
	public System.String data_txt02;
	public System.String data_txt03;
	public System.String data_txt04;
	public System.String data_txt05;
	public System.String data_txt06;
	public System.String data_txt07;
	public System.String data_txt08;
	public System.String data_txt09;
	public System.String data_txt10;
}
