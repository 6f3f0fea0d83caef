/*
 * Defines the PowerBuilder structures for keyword result lists, locality details and lists, and
 * login results, plus plain ANSI and Unicode struct twins for native marshaling. Each structure
 * class converts to and from a PBAny: ToUnboundedAnyArray packs its fields into a 1-based
 * any-array in declaration order, and the explicit PBAny operator reads them back from the same
 * positions. The twin structs convert implicitly in both directions, field by field, relying on
 * the runtime's PBString/string and PBLong/int conversions. The list twins carry only the status
 * and message, never the nested detail array.
 */
#pragma warning disable 1591

using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack = 1 puts the fields in declaration order with no padding. Because no
/// CharSet is given, the attribute's default of ANSI applies, so each string field marshals as a
/// pointer to single-byte text. Reordering these fields changes the native layout.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__keyword_result_details_ansi
{
	public string keyword;
	public string service_code;
	public string request_code;
	public string function_code;
	public string service_name;
	public string request_name;
	public string function_name;
	public string help_text;
	public string request_need_func;
	public string request_priority;
	public string function_priority;
	public string service_auto_help;
	public string request_auto_help;
	public string function_auto_help;
	public string request_name_type;
	public string function_name_type;
	public string request_count_ind;
	public string function_count_ind;
	public string customer_notify;
	/// <summary>
	/// Copies all nineteen string fields from the structure class into a new marshaling struct. The
	/// field list must be kept in step with the reverse operator below, or a round trip will
	/// silently drop a value.
	/// </summary>
	public static implicit operator c__keyword_result_details_ansi(c__keyword_result_details other) 
	{
		return new c__keyword_result_details_ansi()
		{
			keyword = other.keyword,
			service_code = other.service_code,
			request_code = other.request_code,
			function_code = other.function_code,
			service_name = other.service_name,
			request_name = other.request_name,
			function_name = other.function_name,
			help_text = other.help_text,
			request_need_func = other.request_need_func,
			request_priority = other.request_priority,
			function_priority = other.function_priority,
			service_auto_help = other.service_auto_help,
			request_auto_help = other.request_auto_help,
			function_auto_help = other.function_auto_help,
			request_name_type = other.request_name_type,
			function_name_type = other.function_name_type,
			request_count_ind = other.request_count_ind,
			function_count_ind = other.function_count_ind,
			customer_notify = other.customer_notify
		};
	}
	/// <summary>
	/// Builds a fresh structure instance and assigns every field back from the struct. Each string
	/// is converted to the structure's field type by assignment, so a null string arrives as
	/// whatever that conversion produces.
	/// </summary>
	public static implicit operator c__keyword_result_details(c__keyword_result_details_ansi other) 
	{
		c__keyword_result_details temp = new c__keyword_result_details();
		temp.keyword = other.keyword;
		temp.service_code = other.service_code;
		temp.request_code = other.request_code;
		temp.function_code = other.function_code;
		temp.service_name = other.service_name;
		temp.request_name = other.request_name;
		temp.function_name = other.function_name;
		temp.help_text = other.help_text;
		temp.request_need_func = other.request_need_func;
		temp.request_priority = other.request_priority;
		temp.function_priority = other.function_priority;
		temp.service_auto_help = other.service_auto_help;
		temp.request_auto_help = other.request_auto_help;
		temp.function_auto_help = other.function_auto_help;
		temp.request_name_type = other.request_name_type;
		temp.function_name_type = other.function_name_type;
		temp.request_count_ind = other.request_count_ind;
		temp.function_count_ind = other.function_count_ind;
		temp.customer_notify = other.customer_notify;
		return temp;
	}
}

/// <summary>
/// Same field set and order as the ANSI twin, but CharSet.Unicode makes the string fields marshal
/// as UTF-16 pointers. Both twins must stay field-for-field identical, so that either can stand in
/// for the other at a native call.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__keyword_result_details_unicode
{
	public string keyword;
	public string service_code;
	public string request_code;
	public string function_code;
	public string service_name;
	public string request_name;
	public string function_name;
	public string help_text;
	public string request_need_func;
	public string request_priority;
	public string function_priority;
	public string service_auto_help;
	public string request_auto_help;
	public string function_auto_help;
	public string request_name_type;
	public string function_name_type;
	public string request_count_ind;
	public string function_count_ind;
	public string customer_notify;
	/// <summary>
	/// Mirrors the ANSI conversion, copying the same nineteen fields in the same order.
	/// </summary>
	public static implicit operator c__keyword_result_details_unicode(c__keyword_result_details other) 
	{
		return new c__keyword_result_details_unicode()
		{
			keyword = other.keyword,
			service_code = other.service_code,
			request_code = other.request_code,
			function_code = other.function_code,
			service_name = other.service_name,
			request_name = other.request_name,
			function_name = other.function_name,
			help_text = other.help_text,
			request_need_func = other.request_need_func,
			request_priority = other.request_priority,
			function_priority = other.function_priority,
			service_auto_help = other.service_auto_help,
			request_auto_help = other.request_auto_help,
			function_auto_help = other.function_auto_help,
			request_name_type = other.request_name_type,
			function_name_type = other.function_name_type,
			request_count_ind = other.request_count_ind,
			function_count_ind = other.function_count_ind,
			customer_notify = other.customer_notify
		};
	}
	/// <summary>
	/// Rebuilds a new structure from the Unicode struct exactly as the ANSI reverse conversion
	/// does.
	/// </summary>
	public static implicit operator c__keyword_result_details(c__keyword_result_details_unicode other) 
	{
		c__keyword_result_details temp = new c__keyword_result_details();
		temp.keyword = other.keyword;
		temp.service_code = other.service_code;
		temp.request_code = other.request_code;
		temp.function_code = other.function_code;
		temp.service_name = other.service_name;
		temp.request_name = other.request_name;
		temp.function_name = other.function_name;
		temp.help_text = other.help_text;
		temp.request_need_func = other.request_need_func;
		temp.request_priority = other.request_priority;
		temp.function_priority = other.function_priority;
		temp.service_auto_help = other.service_auto_help;
		temp.request_auto_help = other.request_auto_help;
		temp.function_auto_help = other.function_auto_help;
		temp.request_name_type = other.request_name_type;
		temp.function_name_type = other.function_name_type;
		temp.request_count_ind = other.request_count_ind;
		temp.function_count_ind = other.function_count_ind;
		temp.customer_notify = other.customer_notify;
		return temp;
	}
}

/// <summary>
/// PowerBuilder structure holding a variable-length array of keyword detail records together with a
/// status code and a message. The PBGroup attribute ties the class to its PowerBuilder structure
/// name and library.
/// </summary>
[PBGroup("keyword_result_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__keyword_result_list : PBStructure
{
	/// <summary>
	/// Starts from the base clone, then reassigns each field. The array is cloned explicitly so the
	/// copy gets its own array object rather than a shared reference; the message and status are
	/// assigned directly.
	/// </summary>
	public override object Clone()
	{
		c__keyword_result_list rtn = (c__keyword_result_list)base.Clone();
		rtn.keyword_result = (PBUnboundedArray)this.keyword_result.Clone();
		rtn.ws_message = this.ws_message;
		rtn.ws_status = this.ws_status;
		return rtn;
	}
	/// <summary>
	/// The PBArray attribute records the element type, and the initializer creates an empty
	/// unbounded array of that type, so a new instance never holds a null array.
	/// </summary>
	[PBArray(typeof(c__keyword_result_details))]
	public PBUnboundedArray keyword_result = new PBUnboundedArray(typeof(c__keyword_result_details));
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	/// <summary>
	/// Accepts either a boxed instance of this class or an any-array produced by
	/// ToUnboundedAnyArray. Any other boxed value makes the final cast throw an invalid cast
	/// exception.
	/// </summary>
	public static explicit operator c__keyword_result_list(PBAny v)
	{
		// The array form takes priority, so structures that were flattened for transport are
		// rebuilt here rather than cast.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray _array = (PBUnboundedArray)(PBArray)v;
			c__keyword_result_list retVal = new c__keyword_result_list();
			// Positions are 1-based and fixed: 1 holds the detail array, 2 the message, 3 the
			// status. They match the Add order in ToUnboundedAnyArray; for example, a list with
			// message "ok" and status 0 flattens to [array, "ok", 0] and reads back the same way.
			retVal.keyword_result = (PBUnboundedArray)(PBArray)(PBAny)_array[1];
			retVal.ws_message = (PBString)(PBAny)_array[2];
			retVal.ws_status = (PBLong)(PBAny)_array[3];
			return retVal;
		}
		// Not an array, so the value is taken to be this structure itself and is cast directly.
		return (c__keyword_result_list)(v.Value); 
	}
	/// <summary>
	/// Flattens the structure into an any-array whose element order defines the positions the
	/// explicit operator reads. The nested detail array is wrapped whole, as a single element.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() 
	{
		PBUnboundedAnyArray _array = new PBUnboundedAnyArray();
		_array.Add(new PBAny(this.keyword_result));
		_array.Add(new PBAny(this.ws_message));
		_array.Add(new PBAny(this.ws_status));
		return _array;
	}
}

/// <summary>
/// Marshaling twin that carries only the message and status. The nested keyword array has no
/// counterpart here, so it is not passed through native calls.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__keyword_result_list_ansi
{
	public string ws_message;
	public int ws_status;
	/// <summary>
	/// Copies just the two scalar fields, so any detail records in the source are left behind.
	/// </summary>
	public static implicit operator c__keyword_result_list_ansi(c__keyword_result_list other) 
	{
		return new c__keyword_result_list_ansi()
		{
			ws_message = other.ws_message,
			ws_status = other.ws_status
		};
	}
	/// <summary>
	/// Returns a new list whose keyword_result is the empty array from the field initializer,
	/// because the struct has no array to copy back.
	/// </summary>
	public static implicit operator c__keyword_result_list(c__keyword_result_list_ansi other) 
	{
		c__keyword_result_list temp = new c__keyword_result_list();
		temp.ws_message = other.ws_message;
		temp.ws_status = other.ws_status;
		return temp;
	}
}

/// <summary>
/// Unicode variant of the list twin. It has the same two fields in the same order, with the message
/// marshaled as UTF-16.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__keyword_result_list_unicode
{
	public string ws_message;
	public int ws_status;
	/// <summary>
	/// Same two-field copy as the ANSI version. Detail records in the source do not cross.
	/// </summary>
	public static implicit operator c__keyword_result_list_unicode(c__keyword_result_list other) 
	{
		return new c__keyword_result_list_unicode()
		{
			ws_message = other.ws_message,
			ws_status = other.ws_status
		};
	}
	/// <summary>
	/// As with the ANSI twin, the rebuilt list starts with an empty detail array.
	/// </summary>
	public static implicit operator c__keyword_result_list(c__keyword_result_list_unicode other) 
	{
		c__keyword_result_list temp = new c__keyword_result_list();
		temp.ws_message = other.ws_message;
		temp.ws_status = other.ws_status;
		return temp;
	}
}

/// <summary>
/// Three-string PowerBuilder structure holding a locality's code, name and postcode. It is also the
/// element type of c__locality_list.
/// </summary>
[PBGroup("locality_details", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__locality_details : PBStructure
{
	/// <summary>
	/// Holds no arrays, so after the base clone each string field is simply reassigned onto the
	/// copy.
	/// </summary>
	public override object Clone()
	{
		c__locality_details rtn = (c__locality_details)base.Clone();
		rtn.locality_code = this.locality_code;
		rtn.locality_name = this.locality_name;
		rtn.postcode = this.postcode;
		return rtn;
	}
	public PBString locality_code = PBString.DefaultValue;
	public PBString locality_name = PBString.DefaultValue;
	public PBString postcode = PBString.DefaultValue;
	/// <summary>
	/// Rebuilds from a 3-element any-array (1 code, 2 name, 3 postcode) or casts a boxed instance.
	/// Any other payload fails the cast.
	/// </summary>
	public static explicit operator c__locality_details(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray _array = (PBUnboundedArray)(PBArray)v;
			c__locality_details retVal = new c__locality_details();
			retVal.locality_code = (PBString)(PBAny)_array[1];
			retVal.locality_name = (PBString)(PBAny)_array[2];
			retVal.postcode = (PBString)(PBAny)_array[3];
			return retVal;
		}
		return (c__locality_details)(v.Value); 
	}
	/// <summary>
	/// Adds the code, name and postcode in that order. For example, code "A1", name "North",
	/// postcode "1234" becomes ["A1", "North", "1234"] at positions 1 to 3.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() 
	{
		PBUnboundedAnyArray _array = new PBUnboundedAnyArray();
		_array.Add(new PBAny(this.locality_code));
		_array.Add(new PBAny(this.locality_name));
		_array.Add(new PBAny(this.postcode));
		return _array;
	}
}

/// <summary>
/// ANSI marshaling twin of the locality record. Its three string pointers are packed in declaration
/// order.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__locality_details_ansi
{
	public string locality_code;
	public string locality_name;
	public string postcode;
	/// <summary>
	/// Copies the code, name and postcode straight across, with no other transformation.
	/// </summary>
	public static implicit operator c__locality_details_ansi(c__locality_details other) 
	{
		return new c__locality_details_ansi()
		{
			locality_code = other.locality_code,
			locality_name = other.locality_name,
			postcode = other.postcode
		};
	}
	public static implicit operator c__locality_details(c__locality_details_ansi other) 
	{
		c__locality_details temp = new c__locality_details();
		temp.locality_code = other.locality_code;
		temp.locality_name = other.locality_name;
		temp.postcode = other.postcode;
		return temp;
	}
}

/// <summary>
/// Unicode marshaling twin of the locality record, with the same field order as the ANSI form.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__locality_details_unicode
{
	public string locality_code;
	public string locality_name;
	public string postcode;
	public static implicit operator c__locality_details_unicode(c__locality_details other) 
	{
		return new c__locality_details_unicode()
		{
			locality_code = other.locality_code,
			locality_name = other.locality_name,
			postcode = other.postcode
		};
	}
	public static implicit operator c__locality_details(c__locality_details_unicode other) 
	{
		c__locality_details temp = new c__locality_details();
		temp.locality_code = other.locality_code;
		temp.locality_name = other.locality_name;
		temp.postcode = other.postcode;
		return temp;
	}
}

/// <summary>
/// PowerBuilder structure holding an unbounded array of locality records plus a status and a
/// message. Note that the status comes before the message here, the reverse of the keyword list.
/// </summary>
[PBGroup("locality_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__locality_list : PBStructure
{
	public override object Clone()
	{
		c__locality_list rtn = (c__locality_list)base.Clone();
		// Cloned separately so that changing the copy's localities does not affect the original's
		// array.
		rtn.locality_det = (PBUnboundedArray)this.locality_det.Clone();
		rtn.ws_status = this.ws_status;
		rtn.ws_message = this.ws_message;
		return rtn;
	}
	[PBArray(typeof(c__locality_details))]
	public PBUnboundedArray locality_det = new PBUnboundedArray(typeof(c__locality_details));
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// Reads position 1 as the locality array, position 2 as the status and position 3 as the
	/// message. This follows this class's own field order, not the keyword list's.
	/// </summary>
	public static explicit operator c__locality_list(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray _array = (PBUnboundedArray)(PBArray)v;
			c__locality_list retVal = new c__locality_list();
			retVal.locality_det = (PBUnboundedArray)(PBArray)(PBAny)_array[1];
			retVal.ws_status = (PBLong)(PBAny)_array[2];
			retVal.ws_message = (PBString)(PBAny)_array[3];
			return retVal;
		}
		return (c__locality_list)(v.Value); 
	}
	/// <summary>
	/// The Add order here sets positions 1 to 3 and must stay aligned with the explicit operator
	/// above.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() 
	{
		PBUnboundedAnyArray _array = new PBUnboundedAnyArray();
		_array.Add(new PBAny(this.locality_det));
		_array.Add(new PBAny(this.ws_status));
		_array.Add(new PBAny(this.ws_message));
		return _array;
	}
}

/// <summary>
/// ANSI twin declaring the int status before the string message, matching the class order. With
/// Pack = 1 the message pointer sits directly after the 4-byte int.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__locality_list_ansi
{
	public int ws_status;
	public string ws_message;
	/// <summary>
	/// Carries only the status and message. The locality array is not represented in native form.
	/// </summary>
	public static implicit operator c__locality_list_ansi(c__locality_list other) 
	{
		return new c__locality_list_ansi()
		{
			ws_status = other.ws_status,
			ws_message = other.ws_message
		};
	}
	/// <summary>
	/// The returned list keeps its initializer's empty locality array.
	/// </summary>
	public static implicit operator c__locality_list(c__locality_list_ansi other) 
	{
		c__locality_list temp = new c__locality_list();
		temp.ws_status = other.ws_status;
		temp.ws_message = other.ws_message;
		return temp;
	}
}

/// <summary>
/// Unicode twin with the same status-then-message layout as the ANSI twin.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__locality_list_unicode
{
	public int ws_status;
	public string ws_message;
	public static implicit operator c__locality_list_unicode(c__locality_list other) 
	{
		return new c__locality_list_unicode()
		{
			ws_status = other.ws_status,
			ws_message = other.ws_message
		};
	}
	public static implicit operator c__locality_list(c__locality_list_unicode other) 
	{
		c__locality_list temp = new c__locality_list();
		temp.ws_status = other.ws_status;
		temp.ws_message = other.ws_message;
		return temp;
	}
}

/// <summary>
/// PowerBuilder structure returned for a login. It holds the user's names and codes, a validated
/// flag, a status and message, three version numbers, availability dates and window, an alternate
/// officer, and division and department names.
/// </summary>
[PBGroup("login_result", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__login_result : PBStructure
{
	/// <summary>
	/// Every field is a scalar PowerBuilder value, so after the base clone each of the 23 fields is
	/// reassigned. None needs a deeper clone.
	/// </summary>
	public override object Clone()
	{
		c__login_result rtn = (c__login_result)base.Clone();
		rtn.surname = this.surname;
		rtn.given_name = this.given_name;
		rtn.responsible_code = this.responsible_code;
		rtn.@class = this.@class;
		rtn.data_group = this.data_group;
		rtn.security_group = this.security_group;
		rtn.validated = this.validated;
		rtn.ws_status = this.ws_status;
		rtn.ws_message = this.ws_message;
		rtn.ws_major_version = this.ws_major_version;
		rtn.ws_minor_version = this.ws_minor_version;
		rtn.ws_build_version = this.ws_build_version;
		rtn.initial_screen = this.initial_screen;
		rtn.available_ind = this.available_ind;
		rtn.avail_from = this.avail_from;
		rtn.avail_to = this.avail_to;
		rtn.alternate_officer = this.alternate_officer;
		rtn.centre_code = this.centre_code;
		rtn.how_received_code = this.how_received_code;
		rtn.alternate_officer_name = this.alternate_officer_name;
		rtn.notify_insurance = this.notify_insurance;
		rtn.div_name = this.div_name;
		rtn.dept_name = this.dept_name;
		return rtn;
	}
	public PBString surname = PBString.DefaultValue;
	public PBString given_name = PBString.DefaultValue;
	public PBString responsible_code = PBString.DefaultValue;
	/// <summary>
	/// The field is written with @ because class is a C# keyword. The PBVariable attribute keeps
	/// its PowerBuilder name as plain "class" on the login_result structure.
	/// </summary>
	[PBVariable(VariableTypeKind.Instance, "class", null, "login_result", null, null, PBModifier.Public, "")]
	public PBString @class = PBString.DefaultValue;
	public PBString data_group = PBString.DefaultValue;
	public PBString security_group = PBString.DefaultValue;
	public PBBoolean validated = PBBoolean.DefaultValue;
	public PBLong ws_status = PBLong.DefaultValue;
	public PBString ws_message = PBString.DefaultValue;
	public PBLong ws_major_version = PBLong.DefaultValue;
	public PBLong ws_minor_version = PBLong.DefaultValue;
	public PBLong ws_build_version = PBLong.DefaultValue;
	public PBString initial_screen = PBString.DefaultValue;
	public PBString available_ind = PBString.DefaultValue;
	public PBDateTime avail_from = PBDateTime.DefaultValue;
	public PBDateTime avail_to = PBDateTime.DefaultValue;
	public PBString alternate_officer = PBString.DefaultValue;
	public PBString centre_code = PBString.DefaultValue;
	public PBString how_received_code = PBString.DefaultValue;
	public PBString alternate_officer_name = PBString.DefaultValue;
	public PBString notify_insurance = PBString.DefaultValue;
	public PBString div_name = PBString.DefaultValue;
	public PBString dept_name = PBString.DefaultValue;
	/// <summary>
	/// Rebuilds all 23 fields from 1-based positions that follow declaration order, or casts a
	/// boxed instance when the value is not an array.
	/// </summary>
	public static explicit operator c__login_result(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray _array = (PBUnboundedArray)(PBArray)v;
			c__login_result retVal = new c__login_result();
			retVal.surname = (PBString)(PBAny)_array[1];
			retVal.given_name = (PBString)(PBAny)_array[2];
			retVal.responsible_code = (PBString)(PBAny)_array[3];
			retVal.@class = (PBString)(PBAny)_array[4];
			retVal.data_group = (PBString)(PBAny)_array[5];
			retVal.security_group = (PBString)(PBAny)_array[6];
			// Position 7 must hold a boolean and positions 8 and 10 to 12 longs. A payload with a
			// different type at any position fails at that cast.
			retVal.validated = (PBBoolean)(PBAny)_array[7];
			retVal.ws_status = (PBLong)(PBAny)_array[8];
			retVal.ws_message = (PBString)(PBAny)_array[9];
			retVal.ws_major_version = (PBLong)(PBAny)_array[10];
			retVal.ws_minor_version = (PBLong)(PBAny)_array[11];
			retVal.ws_build_version = (PBLong)(PBAny)_array[12];
			retVal.initial_screen = (PBString)(PBAny)_array[13];
			retVal.available_ind = (PBString)(PBAny)_array[14];
			// Positions 15 and 16 are the availability window and are read as date-times.
			retVal.avail_from = (PBDateTime)(PBAny)_array[15];
			retVal.avail_to = (PBDateTime)(PBAny)_array[16];
			retVal.alternate_officer = (PBString)(PBAny)_array[17];
			retVal.centre_code = (PBString)(PBAny)_array[18];
			retVal.how_received_code = (PBString)(PBAny)_array[19];
			retVal.alternate_officer_name = (PBString)(PBAny)_array[20];
			retVal.notify_insurance = (PBString)(PBAny)_array[21];
			retVal.div_name = (PBString)(PBAny)_array[22];
			retVal.dept_name = (PBString)(PBAny)_array[23];
			return retVal;
		}
		// Falls back to a direct cast of the boxed value when no array form was supplied.
		return (c__login_result)(v.Value); 
	}
	/// <summary>
	/// Emits the 23 fields in declaration order, producing the positions the explicit operator
	/// consumes. Inserting a field anywhere but the end shifts every later position on both sides.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray() 
	{
		PBUnboundedAnyArray _array = new PBUnboundedAnyArray();
		_array.Add(new PBAny(this.surname));
		_array.Add(new PBAny(this.given_name));
		_array.Add(new PBAny(this.responsible_code));
		_array.Add(new PBAny(this.@class));
		_array.Add(new PBAny(this.data_group));
		_array.Add(new PBAny(this.security_group));
		_array.Add(new PBAny(this.validated));
		_array.Add(new PBAny(this.ws_status));
		_array.Add(new PBAny(this.ws_message));
		_array.Add(new PBAny(this.ws_major_version));
		_array.Add(new PBAny(this.ws_minor_version));
		_array.Add(new PBAny(this.ws_build_version));
		_array.Add(new PBAny(this.initial_screen));
		_array.Add(new PBAny(this.available_ind));
		_array.Add(new PBAny(this.avail_from));
		_array.Add(new PBAny(this.avail_to));
		_array.Add(new PBAny(this.alternate_officer));
		_array.Add(new PBAny(this.centre_code));
		_array.Add(new PBAny(this.how_received_code));
		_array.Add(new PBAny(this.alternate_officer_name));
		_array.Add(new PBAny(this.notify_insurance));
		_array.Add(new PBAny(this.div_name));
		_array.Add(new PBAny(this.dept_name));
		return _array;
	}
}

#pragma warning restore 1591
