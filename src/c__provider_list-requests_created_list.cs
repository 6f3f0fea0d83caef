/*
 * Defines five PowerBuilder structure classes and, for each, a pair of sequential-layout structs
 * used for ANSI and Unicode marshaling. Each class can be rebuilt from a PBAny that holds either
 * an instance or a positional PBUnboundedArray, and ToUnboundedAnyArray flattens it back into such
 * an array in the same field order. Three list classes pair an unbounded array of detail records
 * with ws_status and ws_message. The implicit struct conversions copy scalar fields only, so array
 * members never reach the native layout and come back as the field-initializer array.
 */
using System;
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;


[PBGroup("provider_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public partial class c__provider_list : PBStructure
{
	
	/// <summary>
	/// The element type c__provider_details is named both in the attribute and in the constructor;
	/// if it changes, both must change together. In the flattened form this array sits at position
	/// 1.
	/// </summary>
	[PBArray(typeof(c__provider_details))]
	new public PBUnboundedArray provider_det = new PBUnboundedArray(typeof(c__provider_details));
	/// <summary>
	/// Starts at the library default; in the flattened form it is position 2, with ws_message at
	/// position 3.
	/// </summary>
	new public PBLong ws_status = PBLong.DefaultValue;
	new public PBString ws_message = PBString.DefaultValue;


	/// <summary>
	/// base.Clone produces the new instance, and then each field is assigned again from this one.
	/// The array goes through its own Clone call, while the scalar PB values are assigned directly.
	/// </summary>
	public override object Clone()
	{
		c__provider_list result = (c__provider_list)base.Clone();
		result.provider_det = (PBUnboundedArray)((PBArray)provider_det).Clone();
		result.ws_status = ws_status;
		result.ws_message = ws_message;
		return result;
	}

	public static explicit operator c__provider_list(PBAny v)
	{
		// A PBAny can carry either the flattened positional array or a ready instance; the type
		// test chooses how to unpack it.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray sa = (PBUnboundedArray)(PBArray)v;
			c__provider_list so = new c__provider_list();
			// Reads are 1-based and must follow the order ToUnboundedAnyArray uses. Position 1 is
			// provider_det, 2 is ws_status and 3 is ws_message. Each element is cast through PBAny
			// to its field type.
			so.provider_det = (PBUnboundedArray)(PBArray)(PBAny)sa[1];
			so.ws_status = (PBLong)(PBAny)sa[2];
			so.ws_message = (PBString)(PBAny)sa[3];
			return so;
		}
		else
		{
			// Any value that is not an unbounded array is cast straight to this class.
			return (c__provider_list)v.Value;
		}
	}

	/// <summary>
	/// Emits the fields in a fixed order that the PBAny operator reads back by position; reordering
	/// either side breaks round trips.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ga = new PBUnboundedAnyArray();
		ga.Add(new PBAny(provider_det));
		ga.Add(new PBAny(ws_status));
		ga.Add(new PBAny(ws_message));
		return ga;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public partial struct c__provider_list_ansi
{


	/// <summary>
	/// Only scalar members appear here. Sequential layout with Pack = 1 fixes the native layout as
	/// these fields in this order with no padding, and the default CharSet marshals the string as
	/// ANSI.
	/// </summary>
	new public int ws_status;
	new public string ws_message;


	/// <summary>
	/// Copies ws_status and ws_message only; provider_det has no counterpart in the struct and is
	/// dropped.
	/// </summary>
	static public implicit operator c__provider_list_ansi(c__provider_list other)
	{
		return new c__provider_list_ansi {ws_status = (int)other.ws_status, ws_message = (string)other.ws_message};
	}
	/// <summary>
	/// The new instance keeps the array made by its field initializer, so any detail rows present
	/// before conversion to the struct are not restored.
	/// </summary>
	static public implicit operator c__provider_list(c__provider_list_ansi other)
	{
		c__provider_list ret = new c__provider_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public partial struct c__provider_list_unicode
{

	/// <summary>
	/// Same fields and order as the ANSI struct; CharSet.Unicode makes ws_message marshal as UTF-16
	/// instead.
	/// </summary>
	new public int ws_status;
	new public string ws_message;


	/// <summary>
	/// Mirrors the ANSI conversion: scalar fields are copied and provider_det is left out.
	/// </summary>
	static public implicit operator c__provider_list_unicode(c__provider_list other)
	{
		return new c__provider_list_unicode {ws_status = (int)other.ws_status, ws_message = (string)other.ws_message};
	}
	/// <summary>
	/// As with the ANSI struct, provider_det is rebuilt only from its initializer.
	/// </summary>
	static public implicit operator c__provider_list(c__provider_list_unicode other)
	{
		c__provider_list ret = new c__provider_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}

[PBGroup("reassign_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public partial class c__reassign_details : PBStructure
{
	/// <summary>
	/// Ten scalar fields and no arrays. The flattened form places them at positions 1 to 10 in this
	/// declaration order.
	/// </summary>
	new public PBLong action_id = PBLong.DefaultValue;
	new public PBDateTime change_date = PBDateTime.DefaultValue;
	new public PBDateTime change_time = PBDateTime.DefaultValue;
	new public PBString change_officer = PBString.DefaultValue;
	new public PBString reassign_type = PBString.DefaultValue;
	new public PBString reassign_code = PBString.DefaultValue;
	new public PBString old_responsible = PBString.DefaultValue;
	new public PBString new_responsible = PBString.DefaultValue;
	new public PBString comments = PBString.DefaultValue;
	new public PBString active_ind = PBString.DefaultValue;


	/// <summary>
	/// Every field is a scalar PB value, so each is assigned directly after base.Clone; no member
	/// needs its own Clone call.
	/// </summary>
	public override object Clone()
	{
		c__reassign_details result = (c__reassign_details)base.Clone();
		result.action_id = action_id;
		result.change_date = change_date;
		result.change_time = change_time;
		result.change_officer = change_officer;
		result.reassign_type = reassign_type;
		result.reassign_code = reassign_code;
		result.old_responsible = old_responsible;
		result.new_responsible = new_responsible;
		result.comments = comments;
		result.active_ind = active_ind;
		return result;
	}

	public static explicit operator c__reassign_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			// Unpacks positionally. For example, position 2 becomes change_date and position 3
			// becomes change_time, both as PBDateTime, and position 10 becomes active_ind.
			PBUnboundedArray sa = (PBUnboundedArray)(PBArray)v;
			c__reassign_details so = new c__reassign_details();
			so.action_id = (PBLong)(PBAny)sa[1];
			so.change_date = (PBDateTime)(PBAny)sa[2];
			so.change_time = (PBDateTime)(PBAny)sa[3];
			so.change_officer = (PBString)(PBAny)sa[4];
			so.reassign_type = (PBString)(PBAny)sa[5];
			so.reassign_code = (PBString)(PBAny)sa[6];
			so.old_responsible = (PBString)(PBAny)sa[7];
			so.new_responsible = (PBString)(PBAny)sa[8];
			so.comments = (PBString)(PBAny)sa[9];
			so.active_ind = (PBString)(PBAny)sa[10];
			return so;
		}
		else
		{
			// A PBAny that already holds an instance is cast straight to this class.
			return (c__reassign_details)v.Value;
		}
	}

	/// <summary>
	/// The order here defines positions 1 to 10 that the PBAny operator reads; keep both in step
	/// when adding or moving a field.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ga = new PBUnboundedAnyArray();
		ga.Add(new PBAny(action_id));
		ga.Add(new PBAny(change_date));
		ga.Add(new PBAny(change_time));
		ga.Add(new PBAny(change_officer));
		ga.Add(new PBAny(reassign_type));
		ga.Add(new PBAny(reassign_code));
		ga.Add(new PBAny(old_responsible));
		ga.Add(new PBAny(new_responsible));
		ga.Add(new PBAny(comments));
		ga.Add(new PBAny(active_ind));
		return ga;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public partial struct c__reassign_details_ansi
{
	/// <summary>
	/// All ten fields have native counterparts, so this struct carries the full record. change_date
	/// and change_time marshal as DateTime, and the strings marshal as ANSI under the default
	/// CharSet.
	/// </summary>
	new public int action_id;
	new public DateTime change_date;
	new public DateTime change_time;
	new public string change_officer;
	new public string reassign_type;
	new public string reassign_code;
	new public string old_responsible;
	new public string new_responsible;
	new public string comments;
	new public string active_ind;


	static public implicit operator c__reassign_details_ansi(c__reassign_details other)
	{
		// Converts each PB value with an explicit cast to its CLR type: PBLong to int, PBDateTime
		// to DateTime and PBString to string.
		return new c__reassign_details_ansi {action_id = (int)other.action_id, change_date = (DateTime)other.change_date, change_time = (DateTime)other.change_time, change_officer = (string)other.change_officer, reassign_type = (string)other.reassign_type, reassign_code = (string)other.reassign_code, old_responsible = (string)other.old_responsible, new_responsible = (string)other.new_responsible, comments = (string)other.comments, active_ind = (string)other.active_ind};
	}
	static public implicit operator c__reassign_details(c__reassign_details_ansi other)
	{
		// Each CLR value is cast back to its PB wrapper. Because nothing is left out, a round trip
		// through this struct covers every field of the class.
		c__reassign_details ret = new c__reassign_details();
		ret.action_id = (PBLong)other.action_id;
		ret.change_date = (PBDateTime)other.change_date;
		ret.change_time = (PBDateTime)other.change_time;
		ret.change_officer = (PBString)other.change_officer;
		ret.reassign_type = (PBString)other.reassign_type;
		ret.reassign_code = (PBString)other.reassign_code;
		ret.old_responsible = (PBString)other.old_responsible;
		ret.new_responsible = (PBString)other.new_responsible;
		ret.comments = (PBString)other.comments;
		ret.active_ind = (PBString)other.active_ind;
		return ret;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public partial struct c__reassign_details_unicode
{
	/// <summary>
	/// Same ten fields in the same order as the ANSI struct; CharSet.Unicode makes the strings
	/// marshal as UTF-16.
	/// </summary>
	new public int action_id;
	new public DateTime change_date;
	new public DateTime change_time;
	new public string change_officer;
	new public string reassign_type;
	new public string reassign_code;
	new public string old_responsible;
	new public string new_responsible;
	new public string comments;
	new public string active_ind;


	static public implicit operator c__reassign_details_unicode(c__reassign_details other)
	{
		return new c__reassign_details_unicode {action_id = (int)other.action_id, change_date = (DateTime)other.change_date, change_time = (DateTime)other.change_time, change_officer = (string)other.change_officer, reassign_type = (string)other.reassign_type, reassign_code = (string)other.reassign_code, old_responsible = (string)other.old_responsible, new_responsible = (string)other.new_responsible, comments = (string)other.comments, active_ind = (string)other.active_ind};
	}
	static public implicit operator c__reassign_details(c__reassign_details_unicode other)
	{
		// Like its ANSI counterpart, this restores all ten fields, since the class has no array
		// members.
		c__reassign_details ret = new c__reassign_details();
		ret.action_id = (PBLong)other.action_id;
		ret.change_date = (PBDateTime)other.change_date;
		ret.change_time = (PBDateTime)other.change_time;
		ret.change_officer = (PBString)other.change_officer;
		ret.reassign_type = (PBString)other.reassign_type;
		ret.reassign_code = (PBString)other.reassign_code;
		ret.old_responsible = (PBString)other.old_responsible;
		ret.new_responsible = (PBString)other.new_responsible;
		ret.comments = (PBString)other.comments;
		ret.active_ind = (PBString)other.active_ind;
		return ret;
	}
}

[PBGroup("reassign_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public partial class c__reassign_list : PBStructure
{
	/// <summary>
	/// Field order differs from c__provider_list: request_id comes first, so the detail array is
	/// position 2 and the status and message are positions 3 and 4.
	/// </summary>
	new public PBLong request_id = PBLong.DefaultValue;
	[PBArray(typeof(c__reassign_details))]
	new public PBUnboundedArray reassign_dets = new PBUnboundedArray(typeof(c__reassign_details));
	new public PBLong ws_status = PBLong.DefaultValue;
	new public PBString ws_message = PBString.DefaultValue;


	public override object Clone()
	{
		c__reassign_list result = (c__reassign_list)base.Clone();
		result.request_id = request_id;
		// Only reassign_dets goes through its own Clone call; request_id, ws_status and ws_message
		// are assigned directly.
		result.reassign_dets = (PBUnboundedArray)((PBArray)reassign_dets).Clone();
		result.ws_status = ws_status;
		result.ws_message = ws_message;
		return result;
	}

	public static explicit operator c__reassign_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray sa = (PBUnboundedArray)(PBArray)v;
			c__reassign_list so = new c__reassign_list();
			// Position 1 is request_id, 2 is the detail array, 3 is ws_status and 4 is ws_message,
			// matching what ToUnboundedAnyArray adds.
			so.request_id = (PBLong)(PBAny)sa[1];
			so.reassign_dets = (PBUnboundedArray)(PBArray)(PBAny)sa[2];
			so.ws_status = (PBLong)(PBAny)sa[3];
			so.ws_message = (PBString)(PBAny)sa[4];
			return so;
		}
		else
		{
			return (c__reassign_list)v.Value;
		}
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Emits four entries, with the detail array placed second; the PBAny operator depends on
		// this order.
		PBUnboundedAnyArray ga = new PBUnboundedAnyArray();
		ga.Add(new PBAny(request_id));
		ga.Add(new PBAny(reassign_dets));
		ga.Add(new PBAny(ws_status));
		ga.Add(new PBAny(ws_message));
		return ga;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public partial struct c__reassign_list_ansi
{
	/// <summary>
	/// request_id, ws_status and ws_message are the only members with a native form; reassign_dets
	/// has none.
	/// </summary>
	new public int request_id;


	new public int ws_status;
	new public string ws_message;


	static public implicit operator c__reassign_list_ansi(c__reassign_list other)
	{
		// The detail array is not copied into the struct.
		return new c__reassign_list_ansi {request_id = (int)other.request_id, ws_status = (int)other.ws_status, ws_message = (string)other.ws_message};
	}
	static public implicit operator c__reassign_list(c__reassign_list_ansi other)
	{
		// reassign_dets stays as the initializer array, so a round trip through the struct keeps
		// request_id, ws_status and ws_message but not the detail rows.
		c__reassign_list ret = new c__reassign_list();
		ret.request_id = (PBLong)other.request_id;
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public partial struct c__reassign_list_unicode
{
	/// <summary>
	/// Same three scalar fields as the ANSI struct, with ws_message marshaled as UTF-16.
	/// </summary>
	new public int request_id;


	new public int ws_status;
	new public string ws_message;


	static public implicit operator c__reassign_list_unicode(c__reassign_list other)
	{
		return new c__reassign_list_unicode {request_id = (int)other.request_id, ws_status = (int)other.ws_status, ws_message = (string)other.ws_message};
	}
	static public implicit operator c__reassign_list(c__reassign_list_unicode other)
	{
		// As with the ANSI struct, only the three scalar fields are restored.
		c__reassign_list ret = new c__reassign_list();
		ret.request_id = (PBLong)other.request_id;
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}

[PBGroup("requests_created_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public partial class c__requests_created_details : PBStructure
{
	/// <summary>
	/// Seven scalar fields, flattened at positions 1 to 7 in this order. count_only is held as a
	/// string like the other text fields.
	/// </summary>
	new public PBLong request_id = PBLong.DefaultValue;
	new public PBString service_name = PBString.DefaultValue;
	new public PBString request_name = PBString.DefaultValue;
	new public PBString function_name = PBString.DefaultValue;
	new public PBString location_address = PBString.DefaultValue;
	new public PBString customer_name = PBString.DefaultValue;
	new public PBString count_only = PBString.DefaultValue;


	public override object Clone()
	{
		// All seven fields are scalar PB values, so each is assigned directly after base.Clone.
		c__requests_created_details result = (c__requests_created_details)base.Clone();
		result.request_id = request_id;
		result.service_name = service_name;
		result.request_name = request_name;
		result.function_name = function_name;
		result.location_address = location_address;
		result.customer_name = customer_name;
		result.count_only = count_only;
		return result;
	}

	public static explicit operator c__requests_created_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray sa = (PBUnboundedArray)(PBArray)v;
			c__requests_created_details so = new c__requests_created_details();
			// Reads positions 1 to 7 in the order ToUnboundedAnyArray adds them; for example,
			// position 6 is customer_name and position 7 is count_only.
			so.request_id = (PBLong)(PBAny)sa[1];
			so.service_name = (PBString)(PBAny)sa[2];
			so.request_name = (PBString)(PBAny)sa[3];
			so.function_name = (PBString)(PBAny)sa[4];
			so.location_address = (PBString)(PBAny)sa[5];
			so.customer_name = (PBString)(PBAny)sa[6];
			so.count_only = (PBString)(PBAny)sa[7];
			return so;
		}
		else
		{
			return (c__requests_created_details)v.Value;
		}
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ga = new PBUnboundedAnyArray();
		// Adds the seven fields in declaration order; the PBAny operator reads them back by
		// position.
		ga.Add(new PBAny(request_id));
		ga.Add(new PBAny(service_name));
		ga.Add(new PBAny(request_name));
		ga.Add(new PBAny(function_name));
		ga.Add(new PBAny(location_address));
		ga.Add(new PBAny(customer_name));
		ga.Add(new PBAny(count_only));
		return ga;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public partial struct c__requests_created_details_ansi
{
	/// <summary>
	/// Every field has a native counterpart, so this struct carries the full record. Strings
	/// marshal as ANSI.
	/// </summary>
	new public int request_id;
	new public string service_name;
	new public string request_name;
	new public string function_name;
	new public string location_address;
	new public string customer_name;
	new public string count_only;


	static public implicit operator c__requests_created_details_ansi(c__requests_created_details other)
	{
		// Each PB value is cast to its CLR type: PBLong to int and PBString to string.
		return new c__requests_created_details_ansi {request_id = (int)other.request_id, service_name = (string)other.service_name, request_name = (string)other.request_name, function_name = (string)other.function_name, location_address = (string)other.location_address, customer_name = (string)other.customer_name, count_only = (string)other.count_only};
	}
	static public implicit operator c__requests_created_details(c__requests_created_details_ansi other)
	{
		// Casts each CLR value back to its PB wrapper. With no arrays in the class, a round trip
		// covers every field.
		c__requests_created_details ret = new c__requests_created_details();
		ret.request_id = (PBLong)other.request_id;
		ret.service_name = (PBString)other.service_name;
		ret.request_name = (PBString)other.request_name;
		ret.function_name = (PBString)other.function_name;
		ret.location_address = (PBString)other.location_address;
		ret.customer_name = (PBString)other.customer_name;
		ret.count_only = (PBString)other.count_only;
		return ret;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public partial struct c__requests_created_details_unicode
{
	/// <summary>
	/// Same seven fields and order as the ANSI struct, with strings marshaled as UTF-16.
	/// </summary>
	new public int request_id;
	new public string service_name;
	new public string request_name;
	new public string function_name;
	new public string location_address;
	new public string customer_name;
	new public string count_only;


	static public implicit operator c__requests_created_details_unicode(c__requests_created_details other)
	{
		return new c__requests_created_details_unicode {request_id = (int)other.request_id, service_name = (string)other.service_name, request_name = (string)other.request_name, function_name = (string)other.function_name, location_address = (string)other.location_address, customer_name = (string)other.customer_name, count_only = (string)other.count_only};
	}
	static public implicit operator c__requests_created_details(c__requests_created_details_unicode other)
	{
		// Restores all seven fields, mirroring the ANSI conversion.
		c__requests_created_details ret = new c__requests_created_details();
		ret.request_id = (PBLong)other.request_id;
		ret.service_name = (PBString)other.service_name;
		ret.request_name = (PBString)other.request_name;
		ret.function_name = (PBString)other.function_name;
		ret.location_address = (PBString)other.location_address;
		ret.customer_name = (PBString)other.customer_name;
		ret.count_only = (PBString)other.count_only;
		return ret;
	}
}

[PBGroup("requests_created_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public partial class c__requests_created_list : PBStructure
{
	/// <summary>
	/// Unlike c__provider_list, the status and message come first here: ws_status is position 1,
	/// ws_message is 2 and the detail array is 3.
	/// </summary>
	new public PBLong ws_status = PBLong.DefaultValue;
	new public PBString ws_message = PBString.DefaultValue;
	[PBArray(typeof(c__requests_created_details))]
	new public PBUnboundedArray requests_created_dets = new PBUnboundedArray(typeof(c__requests_created_details));


	public override object Clone()
	{
		// The detail array goes through its own Clone call; the status and message are assigned
		// directly.
		c__requests_created_list result = (c__requests_created_list)base.Clone();
		result.ws_status = ws_status;
		result.ws_message = ws_message;
		result.requests_created_dets = (PBUnboundedArray)((PBArray)requests_created_dets).Clone();
		return result;
	}

	public static explicit operator c__requests_created_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray sa = (PBUnboundedArray)(PBArray)v;
			c__requests_created_list so = new c__requests_created_list();
			// Reads follow this class's own order, not the provider list's. Here position 1 is a
			// PBLong status, and position 3 must hold the array.
			so.ws_status = (PBLong)(PBAny)sa[1];
			so.ws_message = (PBString)(PBAny)sa[2];
			so.requests_created_dets = (PBUnboundedArray)(PBArray)(PBAny)sa[3];
			return so;
		}
		else
		{
			return (c__requests_created_list)v.Value;
		}
	}

	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray ga = new PBUnboundedAnyArray();
		// The order here defines positions 1 to 3 for the PBAny operator; moving the array changes
		// which position it must be read from.
		ga.Add(new PBAny(ws_status));
		ga.Add(new PBAny(ws_message));
		ga.Add(new PBAny(requests_created_dets));
		return ga;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public partial struct c__requests_created_list_ansi
{


	/// <summary>
	/// Only the status and message have native fields; requests_created_dets is absent from the
	/// layout.
	/// </summary>
	new public int ws_status;
	new public string ws_message;


	static public implicit operator c__requests_created_list_ansi(c__requests_created_list other)
	{
		// The request rows are not copied into the struct.
		return new c__requests_created_list_ansi {ws_status = (int)other.ws_status, ws_message = (string)other.ws_message};
	}
	static public implicit operator c__requests_created_list(c__requests_created_list_ansi other)
	{
		// requests_created_dets keeps its initializer array, so only the status and message
		// survive a round trip through this struct.
		c__requests_created_list ret = new c__requests_created_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public partial struct c__requests_created_list_unicode
{

	/// <summary>
	/// Same two fields as the ANSI struct, with ws_message marshaled as UTF-16.
	/// </summary>
	new public int ws_status;
	new public string ws_message;


	static public implicit operator c__requests_created_list_unicode(c__requests_created_list other)
	{
		return new c__requests_created_list_unicode {ws_status = (int)other.ws_status, ws_message = (string)other.ws_message};
	}
	static public implicit operator c__requests_created_list(c__requests_created_list_unicode other)
	{
		// As with the ANSI struct, only ws_status and ws_message are restored.
		c__requests_created_list ret = new c__requests_created_list();
		ret.ws_status = (PBLong)other.ws_status;
		ret.ws_message = (PBString)other.ws_message;
		return ret;
	}
}
