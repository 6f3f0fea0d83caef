/// <summary>
/// Defines PowerBuilder structure types for search input and results, service types, session
/// settings and an override result. Each structure also has fixed-layout structs that carry it to
/// and from native code in ANSI or Unicode form. Each PBStructure class flattens itself into a
/// positional any-array with ToUnboundedAnyArray. Its explicit PBAny operator rebuilds it from such
/// an array, or unboxes an existing instance, so both methods must use the same field order. The
/// _ansi and _unicode structs convert implicitly to and from their class by casting each field
/// between PowerBuilder value types and .NET int, string and DateTime. These structs hold only
/// scalar fields, so array members do not survive a round trip through them.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__search_input_unicode
{
	/// <summary>
	/// Plain int counterpart of the class's PBLong request_id. With sequential layout and Pack = 1,
	/// native code sees the fields in this declaration order with no padding, so inserting or
	/// reordering a field changes the layout it reads.
	/// </summary>
	public int request_id;
	/// <summary>
	/// Every string field here marshals as UTF-16 because the struct's CharSet is Unicode. The
	/// _ansi structs below leave CharSet at its default, Ansi, and marshal single-byte text
	/// instead.
	/// </summary>
	public string service_code;
	public string request_code;
	public string function_code;
	public string input_officer;
	public string request_from_date;
	public string request_to_date;
	public string finalised_ind;
	public string count_only;
	public string in_time_ind;
	public string escalated_ind;
	public string received_via;
	public string request_description;
	public string customer_surname;
	public string customer_given_name;
	public string company_name;
	public string house_number;
	public string street_name;
	public string street_type;
	public string locality_name;
	/// <summary>
	/// Both coordinates are carried as text, matching the (string) casts in the conversion
	/// operators, not as numeric values.
	/// </summary>
	public string gis_x_coord;
	public string gis_y_coord;
	public string address_details;
	public string facility_type;
	public string facility_name;
	public string udf_data;
	public string action_officer;
	public string responsible_officer;
	public string name_type;
	public string telephone;
	public string mobile_no;
	public string email_address;

	/// <summary>
	/// Builds the marshalling struct by casting all 32 fields, PBLong to int and each PBString to
	/// string, so no field is left at its default.
	/// </summary>
	public static implicit operator c__search_input_unicode(c__search_input other) {
	return new c__search_input_unicode {
		request_id = (int)other.request_id,service_code = (string)other.service_code,request_code = (string)other.request_code,function_code = (string)other.function_code,input_officer = (string)other.input_officer,request_from_date = (string)other.request_from_date,request_to_date = (string)other.request_to_date,finalised_ind = (string)other.finalised_ind,count_only = (string)other.count_only,in_time_ind = (string)other.in_time_ind,escalated_ind = (string)other.escalated_ind,received_via = (string)other.received_via,request_description = (string)other.request_description,customer_surname = (string)other.customer_surname,customer_given_name = (string)other.customer_given_name,company_name = (string)other.company_name,house_number = (string)other.house_number,street_name = (string)other.street_name,street_type = (string)other.street_type,locality_name = (string)other.locality_name,gis_x_coord = (string)other.gis_x_coord,gis_y_coord = (string)other.gis_y_coord,address_details = (string)other.address_details,facility_type = (string)other.facility_type,facility_name = (string)other.facility_name,udf_data = (string)other.udf_data,action_officer = (string)other.action_officer,responsible_officer = (string)other.responsible_officer,name_type = (string)other.name_type,telephone = (string)other.telephone,mobile_no = (string)other.mobile_no,email_address = (string)other.email_address
	};
	}

	/// <summary>
	/// Starts from a fresh c__search_input and overwrites each of the 32 fields with a cast back to
	/// PBLong or PBString. No earlier instance is reused, so the result never shares state with the
	/// object the struct came from.
	/// </summary>
	public static implicit operator c__search_input(c__search_input_unicode other) {
		c__search_input local = new c__search_input();
		local.request_id = (Sybase.PowerBuilder.PBLong)other.request_id;
		local.service_code = (Sybase.PowerBuilder.PBString)other.service_code;
		local.request_code = (Sybase.PowerBuilder.PBString)other.request_code;
		local.function_code = (Sybase.PowerBuilder.PBString)other.function_code;
		local.input_officer = (Sybase.PowerBuilder.PBString)other.input_officer;
		local.request_from_date = (Sybase.PowerBuilder.PBString)other.request_from_date;
		local.request_to_date = (Sybase.PowerBuilder.PBString)other.request_to_date;
		local.finalised_ind = (Sybase.PowerBuilder.PBString)other.finalised_ind;
		local.count_only = (Sybase.PowerBuilder.PBString)other.count_only;
		local.in_time_ind = (Sybase.PowerBuilder.PBString)other.in_time_ind;
		local.escalated_ind = (Sybase.PowerBuilder.PBString)other.escalated_ind;
		local.received_via = (Sybase.PowerBuilder.PBString)other.received_via;
		local.request_description = (Sybase.PowerBuilder.PBString)other.request_description;
		local.customer_surname = (Sybase.PowerBuilder.PBString)other.customer_surname;
		local.customer_given_name = (Sybase.PowerBuilder.PBString)other.customer_given_name;
		local.company_name = (Sybase.PowerBuilder.PBString)other.company_name;
		local.house_number = (Sybase.PowerBuilder.PBString)other.house_number;
		local.street_name = (Sybase.PowerBuilder.PBString)other.street_name;
		local.street_type = (Sybase.PowerBuilder.PBString)other.street_type;
		local.locality_name = (Sybase.PowerBuilder.PBString)other.locality_name;
		local.gis_x_coord = (Sybase.PowerBuilder.PBString)other.gis_x_coord;
		local.gis_y_coord = (Sybase.PowerBuilder.PBString)other.gis_y_coord;
		local.address_details = (Sybase.PowerBuilder.PBString)other.address_details;
		local.facility_type = (Sybase.PowerBuilder.PBString)other.facility_type;
		local.facility_name = (Sybase.PowerBuilder.PBString)other.facility_name;
		local.udf_data = (Sybase.PowerBuilder.PBString)other.udf_data;
		local.action_officer = (Sybase.PowerBuilder.PBString)other.action_officer;
		local.responsible_officer = (Sybase.PowerBuilder.PBString)other.responsible_officer;
		local.name_type = (Sybase.PowerBuilder.PBString)other.name_type;
		local.telephone = (Sybase.PowerBuilder.PBString)other.telephone;
		local.mobile_no = (Sybase.PowerBuilder.PBString)other.mobile_no;
		local.email_address = (Sybase.PowerBuilder.PBString)other.email_address;
		return local;
	}
}

/// <summary>
/// Binds the class to the PowerBuilder structure name search_list and its library. The same
/// attribute form recurs on each PBStructure class in this file.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("search_list", 6, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__search_list : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Starts from base.Clone and then reassigns each declared field. The array is handled
	/// separately from the two scalar fields.
	/// </summary>
	public override object Clone() {
		c__search_list _copy = (c__search_list)base.Clone();
		// The array goes through its own Clone, so the copy and the original hold separate array
		// objects. A plain assignment would leave both structures sharing one list of
		// c__search_details, and edits to one would show in the other.
		_copy.search_dets = (Sybase.PowerBuilder.PBUnboundedArray)((Sybase.PowerBuilder.PBArray)search_dets).Clone();
		_copy.ws_status = this.ws_status;
		_copy.ws_message = this.ws_message;
		return _copy;
	}

	/// <summary>
	/// Accepts either a positional any-array, as produced by ToUnboundedAnyArray, or a PBAny that
	/// already wraps a c__search_list. The check on v.Value picks between the two paths.
	/// </summary>
	public static explicit operator c__search_list(Sybase.PowerBuilder.PBAny v) {
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
			// The cast goes through PBArray first because the conversion out of PBAny is defined
			// to the base array type. The downcast to PBUnboundedArray follows from there.
			Sybase.PowerBuilder.PBUnboundedArray _value = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			c__search_list _struct = new c__search_list();
			// The arrays are indexed from 1, so slot 1 is the first element ToUnboundedAnyArray
			// added. Its PBAny is unwrapped and cast back to the unbounded array of details.
			_struct.search_dets = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[1];
			_struct.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[2];
			_struct.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[3];
			return _struct;
		} else {
			// Any payload that is not an unbounded array must already be a c__search_list. A
			// different type makes this C# cast throw InvalidCastException, and a null Value
			// yields null.
			return (c__search_list)v.Value;
		}
	}

	/// <summary>
	/// The attribute records c__search_details as the element type. The initializer gives every new
	/// instance an empty array rather than null.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__search_details))]
	public Sybase.PowerBuilder.PBUnboundedArray search_dets = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__search_details));

	/// <summary>
	/// Flattens the structure as search_dets at 1, ws_status at 2 and ws_message at 3. For example,
	/// a list with ws_status 5 and ws_message "ok" becomes [dets, 5, "ok"], and the PBAny operator
	/// reads it back into the same three fields. Adding or reordering a field means changing both
	/// methods together.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
		Sybase.PowerBuilder.PBUnboundedAnyArray _value = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		// The cast to PBArray makes the PBAny wrap the array as an array value. The explicit
		// operator relies on this when it unwraps slot 1.
		_value.Add(new Sybase.PowerBuilder.PBAny((Sybase.PowerBuilder.PBArray)this.search_dets));
		_value.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
		_value.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
		return _value;
	}

	/// <summary>
	/// Both scalar fields start at their PowerBuilder default values, so an unpopulated structure
	/// still has a status and a message.
	/// </summary>
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
}
/// <summary>
/// CharSet is left at its default, Ansi, so ws_message marshals as single-byte text. This is the
/// only difference from the _unicode struct below.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__search_list_ansi
{
	/// <summary>
	/// Only ws_status and ws_message have counterparts here; search_dets has no field in this
	/// struct.
	/// </summary>
	public int ws_status;
	public string ws_message;

	/// <summary>
	/// Converting to this struct keeps status and message and drops search_dets entirely.
	/// </summary>
	public static implicit operator c__search_list_ansi(c__search_list other) {
	return new c__search_list_ansi {
		ws_status = (int)other.ws_status,ws_message = (string)other.ws_message
	};
	}

	/// <summary>
	/// The rebuilt class takes its search_dets from the field initializer, an empty array, whatever
	/// the original list held.
	/// </summary>
	public static implicit operator c__search_list(c__search_list_ansi other) {
		c__search_list local = new c__search_list();
		local.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		local.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		return local;
	}
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__search_list_unicode
{
	/// <summary>
	/// Same two fields and order as the _ansi struct; only the Unicode CharSet differs.
	/// </summary>
	public int ws_status;
	public string ws_message;

	/// <summary>
	/// Like the _ansi conversion, this copies ws_status and ws_message and leaves search_dets
	/// behind.
	/// </summary>
	public static implicit operator c__search_list_unicode(c__search_list other) {
	return new c__search_list_unicode {
		ws_status = (int)other.ws_status,ws_message = (string)other.ws_message
	};
	}

	/// <summary>
	/// The result again has an empty search_dets array from the class initializer.
	/// </summary>
	public static implicit operator c__search_list(c__search_list_unicode other) {
		c__search_list local = new c__search_list();
		local.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		local.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		return local;
	}
}
/// <summary>
/// Element type of the service_types_det array in c__service_types_list: a structure with five
/// string fields and no status pair.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("service_types_details", 6, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__service_types_details : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// All five fields are scalar PowerBuilder values, so each is assigned straight across. There
	/// is no array to clone.
	/// </summary>
	public override object Clone() {
		c__service_types_details _copy = (c__service_types_details)base.Clone();
		_copy.service_code = this.service_code;
		_copy.service_name = this.service_name;
		_copy.service_note = this.service_note;
		_copy.active_ind = this.active_ind;
		_copy.service_auto_help_notes = this.service_auto_help_notes;
		return _copy;
	}

	/// <summary>
	/// Slots 1 to 5 map to service_code, service_name, service_note, active_ind and
	/// service_auto_help_notes. This is the same order ToUnboundedAnyArray writes.
	/// </summary>
	public static explicit operator c__service_types_details(Sybase.PowerBuilder.PBAny v) {
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
			Sybase.PowerBuilder.PBUnboundedArray _value = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			c__service_types_details _struct = new c__service_types_details();
			_struct.service_code = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[1];
			_struct.service_name = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[2];
			_struct.service_note = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[3];
			_struct.active_ind = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[4];
			_struct.service_auto_help_notes = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[5];
			return _struct;
		} else {
			return (c__service_types_details)v.Value;
		}
	}

	/// <summary>
	/// Every field starts at the PBString default, so a new instance unpacked from a short array
	/// still has values in all five fields.
	/// </summary>
	public Sybase.PowerBuilder.PBString service_code = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString service_name = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString service_note = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString active_ind = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString service_auto_help_notes = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// Emits the five fields in declaration order. The explicit PBAny operator reads slots 1 to 5
	/// in that same order.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
		Sybase.PowerBuilder.PBUnboundedAnyArray _value = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		_value.Add(new Sybase.PowerBuilder.PBAny(this.service_code));
		_value.Add(new Sybase.PowerBuilder.PBAny(this.service_name));
		_value.Add(new Sybase.PowerBuilder.PBAny(this.service_note));
		_value.Add(new Sybase.PowerBuilder.PBAny(this.active_ind));
		_value.Add(new Sybase.PowerBuilder.PBAny(this.service_auto_help_notes));
		return _value;
	}
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__service_types_details_ansi
{
	/// <summary>
	/// Each string marshals as ANSI text under the default CharSet; the five fields keep the
	/// class's order.
	/// </summary>
	public string service_code;
	public string service_name;
	public string service_note;
	public string active_ind;
	public string service_auto_help_notes;

	/// <summary>
	/// Casts each of the five PBString fields to string.
	/// </summary>
	public static implicit operator c__service_types_details_ansi(c__service_types_details other) {
	return new c__service_types_details_ansi {
		service_code = (string)other.service_code,service_name = (string)other.service_name,service_note = (string)other.service_note,active_ind = (string)other.active_ind,service_auto_help_notes = (string)other.service_auto_help_notes
	};
	}

	/// <summary>
	/// Builds a fresh class instance and casts the five strings back to PBString.
	/// </summary>
	public static implicit operator c__service_types_details(c__service_types_details_ansi other) {
		c__service_types_details local = new c__service_types_details();
		local.service_code = (Sybase.PowerBuilder.PBString)other.service_code;
		local.service_name = (Sybase.PowerBuilder.PBString)other.service_name;
		local.service_note = (Sybase.PowerBuilder.PBString)other.service_note;
		local.active_ind = (Sybase.PowerBuilder.PBString)other.active_ind;
		local.service_auto_help_notes = (Sybase.PowerBuilder.PBString)other.service_auto_help_notes;
		return local;
	}
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__service_types_details_unicode
{
	/// <summary>
	/// Unicode twin of the _ansi struct, with the same five fields in the same order.
	/// </summary>
	public string service_code;
	public string service_name;
	public string service_note;
	public string active_ind;
	public string service_auto_help_notes;

	/// <summary>
	/// Same field-by-field string casts as the ANSI conversion.
	/// </summary>
	public static implicit operator c__service_types_details_unicode(c__service_types_details other) {
	return new c__service_types_details_unicode {
		service_code = (string)other.service_code,service_name = (string)other.service_name,service_note = (string)other.service_note,active_ind = (string)other.active_ind,service_auto_help_notes = (string)other.service_auto_help_notes
	};
	}

	/// <summary>
	/// Rebuilds the class from the five UTF-16 strings.
	/// </summary>
	public static implicit operator c__service_types_details(c__service_types_details_unicode other) {
		c__service_types_details local = new c__service_types_details();
		local.service_code = (Sybase.PowerBuilder.PBString)other.service_code;
		local.service_name = (Sybase.PowerBuilder.PBString)other.service_name;
		local.service_note = (Sybase.PowerBuilder.PBString)other.service_note;
		local.active_ind = (Sybase.PowerBuilder.PBString)other.active_ind;
		local.service_auto_help_notes = (Sybase.PowerBuilder.PBString)other.service_auto_help_notes;
		return local;
	}
}
/// <summary>
/// Container that pairs an array of c__service_types_details with the ws_status and ws_message
/// result fields, in the same shape as c__search_list.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("service_types_list", 6, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__service_types_list : Sybase.PowerBuilder.PBStructure
{
	public override object Clone() {
		c__service_types_list _copy = (c__service_types_list)base.Clone();
		// Clones the detail array so the copy does not share it with the original; the status
		// fields are assigned directly.
		_copy.service_types_det = (Sybase.PowerBuilder.PBUnboundedArray)((Sybase.PowerBuilder.PBArray)service_types_det).Clone();
		_copy.ws_status = this.ws_status;
		_copy.ws_message = this.ws_message;
		return _copy;
	}

	/// <summary>
	/// Same two paths as the other PBAny operators: unpack an unbounded array by position, or unbox
	/// an existing c__service_types_list.
	/// </summary>
	public static explicit operator c__service_types_list(Sybase.PowerBuilder.PBAny v) {
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
			Sybase.PowerBuilder.PBUnboundedArray _value = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			c__service_types_list _struct = new c__service_types_list();
			// Slot 1 holds the detail array wrapped in a PBAny; it is unwrapped and cast back to
			// an unbounded array.
			_struct.service_types_det = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[1];
			_struct.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[2];
			_struct.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[3];
			return _struct;
		} else {
			return (c__service_types_list)v.Value;
		}
	}

	/// <summary>
	/// Element type is c__service_types_details. The array starts empty on every new instance.
	/// </summary>
	[Sybase.PowerBuilder.PBArrayAttribute(typeof(c__service_types_details))]
	public Sybase.PowerBuilder.PBUnboundedArray service_types_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__service_types_details));

	/// <summary>
	/// Writes the array at 1, ws_status at 2 and ws_message at 3, matching the unpacking order in
	/// the explicit operator.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
		Sybase.PowerBuilder.PBUnboundedAnyArray _value = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		_value.Add(new Sybase.PowerBuilder.PBAny((Sybase.PowerBuilder.PBArray)this.service_types_det));
		_value.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
		_value.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
		return _value;
	}

	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__service_types_list_ansi
{
	/// <summary>
	/// Only the status and message marshal; service_types_det has no counterpart here.
	/// </summary>
	public int ws_status;
	public string ws_message;

	/// <summary>
	/// The detail array is not copied into this struct.
	/// </summary>
	public static implicit operator c__service_types_list_ansi(c__service_types_list other) {
	return new c__service_types_list_ansi {
		ws_status = (int)other.ws_status,ws_message = (string)other.ws_message
	};
	}

	/// <summary>
	/// The rebuilt class keeps the empty detail array from its initializer.
	/// </summary>
	public static implicit operator c__service_types_list(c__service_types_list_ansi other) {
		c__service_types_list local = new c__service_types_list();
		local.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		local.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		return local;
	}
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__service_types_list_unicode
{
	/// <summary>
	/// Unicode twin of the _ansi struct, carrying only the two scalar fields.
	/// </summary>
	public int ws_status;
	public string ws_message;

	/// <summary>
	/// The detail array is dropped here as well.
	/// </summary>
	public static implicit operator c__service_types_list_unicode(c__service_types_list other) {
	return new c__service_types_list_unicode {
		ws_status = (int)other.ws_status,ws_message = (string)other.ws_message
	};
	}

	/// <summary>
	/// Only status and message come back; the array starts empty.
	/// </summary>
	public static implicit operator c__service_types_list(c__service_types_list_unicode other) {
		c__service_types_list local = new c__service_types_list();
		local.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		local.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		return local;
	}
}
/// <summary>
/// Structure of five scalar fields: a timestamp, two strings and the ws_status and ws_message pair.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("session_settings", 6, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__session_settings : Sybase.PowerBuilder.PBStructure
{
	public override object Clone() {
		c__session_settings _copy = (c__session_settings)base.Clone();
		// There are no array fields, so every member is assigned directly after base.Clone.
		_copy.input_datetime = this.input_datetime;
		_copy.how_received = this.how_received;
		_copy.centre = this.centre;
		_copy.ws_status = this.ws_status;
		_copy.ws_message = this.ws_message;
		return _copy;
	}

	public static explicit operator c__session_settings(Sybase.PowerBuilder.PBAny v) {
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
			Sybase.PowerBuilder.PBUnboundedArray _value = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			c__session_settings _struct = new c__session_settings();
			// Slot 1 is unwrapped as a PBDateTime. A different type in that slot would make the
			// cast fail.
			_struct.input_datetime = (Sybase.PowerBuilder.PBDateTime)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[1];
			_struct.how_received = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[2];
			_struct.centre = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[3];
			// Unlike the list structures, status and message sit at slots 4 and 5 here, after the
			// three settings fields.
			_struct.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[4];
			_struct.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[5];
			return _struct;
		} else {
			return (c__session_settings)v.Value;
		}
	}

	/// <summary>
	/// input_datetime starts at the PBDateTime default until it is set or unpacked.
	/// </summary>
	public Sybase.PowerBuilder.PBDateTime input_datetime = Sybase.PowerBuilder.PBDateTime.DefaultValue;
	public Sybase.PowerBuilder.PBString how_received = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBString centre = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// Order is input_datetime, how_received, centre, ws_status, ws_message; the explicit operator
	/// reads slots 1 to 5 in exactly this order.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
		Sybase.PowerBuilder.PBUnboundedAnyArray _value = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		_value.Add(new Sybase.PowerBuilder.PBAny(this.input_datetime));
		_value.Add(new Sybase.PowerBuilder.PBAny(this.how_received));
		_value.Add(new Sybase.PowerBuilder.PBAny(this.centre));
		_value.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
		_value.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
		return _value;
	}
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__session_settings_ansi
{
	/// <summary>
	/// The timestamp marshals as a System.DateTime value. The casts in the operators below convert
	/// it to and from PBDateTime.
	/// </summary>
	public System.DateTime input_datetime;
	public string how_received;
	public string centre;
	public int ws_status;
	public string ws_message;

	/// <summary>
	/// Casts the PBDateTime to System.DateTime, PBLong to int and the three PBStrings to string.
	/// </summary>
	public static implicit operator c__session_settings_ansi(c__session_settings other) {
	return new c__session_settings_ansi {
		input_datetime = (System.DateTime)other.input_datetime,how_received = (string)other.how_received,centre = (string)other.centre,ws_status = (int)other.ws_status,ws_message = (string)other.ws_message
	};
	}

	/// <summary>
	/// Rebuilds the class with each value cast back to its PowerBuilder type.
	/// </summary>
	public static implicit operator c__session_settings(c__session_settings_ansi other) {
		c__session_settings local = new c__session_settings();
		local.input_datetime = (Sybase.PowerBuilder.PBDateTime)other.input_datetime;
		local.how_received = (Sybase.PowerBuilder.PBString)other.how_received;
		local.centre = (Sybase.PowerBuilder.PBString)other.centre;
		local.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		local.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		return local;
	}
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__session_settings_unicode
{
	/// <summary>
	/// Same fields as the _ansi struct; only the strings' CharSet differs.
	/// </summary>
	public System.DateTime input_datetime;
	public string how_received;
	public string centre;
	public int ws_status;
	public string ws_message;

	/// <summary>
	/// Same casts as the ANSI conversion.
	/// </summary>
	public static implicit operator c__session_settings_unicode(c__session_settings other) {
	return new c__session_settings_unicode {
		input_datetime = (System.DateTime)other.input_datetime,how_received = (string)other.how_received,centre = (string)other.centre,ws_status = (int)other.ws_status,ws_message = (string)other.ws_message
	};
	}

	/// <summary>
	/// Rebuilds the class from the Unicode struct's fields.
	/// </summary>
	public static implicit operator c__session_settings(c__session_settings_unicode other) {
		c__session_settings local = new c__session_settings();
		local.input_datetime = (Sybase.PowerBuilder.PBDateTime)other.input_datetime;
		local.how_received = (Sybase.PowerBuilder.PBString)other.how_received;
		local.centre = (Sybase.PowerBuilder.PBString)other.centre;
		local.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		local.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		return local;
	}
}
/// <summary>
/// Small result structure: a message, a status and an override_ind string.
/// </summary>
[Sybase.PowerBuilder.PBGroupAttribute("srf_override", 6, @"c:\devt\elrilin\belnenor\talrotec.pbl", null)]
public class c__srf_override : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// All three fields are scalar, so they are assigned directly after base.Clone.
	/// </summary>
	public override object Clone() {
		c__srf_override _copy = (c__srf_override)base.Clone();
		_copy.ws_message = this.ws_message;
		_copy.ws_status = this.ws_status;
		_copy.override_ind = this.override_ind;
		return _copy;
	}

	/// <summary>
	/// Field order differs from the other structures here: slot 1 is ws_message, slot 2 ws_status
	/// and slot 3 override_ind.
	/// </summary>
	public static explicit operator c__srf_override(Sybase.PowerBuilder.PBAny v) {
		if (v.Value is Sybase.PowerBuilder.PBUnboundedArray) {
			Sybase.PowerBuilder.PBUnboundedArray _value = (Sybase.PowerBuilder.PBUnboundedArray)(Sybase.PowerBuilder.PBArray)v;
			c__srf_override _struct = new c__srf_override();
			// Reading slot 1 as PBString depends on ToUnboundedAnyArray writing the message first.
			// Swapping the order in only one place would make these casts fail or mix up fields.
			_struct.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[1];
			_struct.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[2];
			_struct.override_ind = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBArray)_value)[3];
			return _struct;
		} else {
			return (c__srf_override)v.Value;
		}
	}

	/// <summary>
	/// The declaration order, message before status, is the order used by ToUnboundedAnyArray and
	/// by both marshalling structs.
	/// </summary>
	public Sybase.PowerBuilder.PBString ws_message = Sybase.PowerBuilder.PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong ws_status = Sybase.PowerBuilder.PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString override_ind = Sybase.PowerBuilder.PBString.DefaultValue;

	/// <summary>
	/// Writes ws_message, ws_status and override_ind in that order. For example, message "ok",
	/// status 5 and indicator "Y" become ["ok", 5, "Y"].
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray() {
		Sybase.PowerBuilder.PBUnboundedAnyArray _value = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		_value.Add(new Sybase.PowerBuilder.PBAny(this.ws_message));
		_value.Add(new Sybase.PowerBuilder.PBAny(this.ws_status));
		_value.Add(new Sybase.PowerBuilder.PBAny(this.override_ind));
		return _value;
	}
}
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__srf_override_ansi
{
	/// <summary>
	/// Follows the class order, message, status, indicator. With Pack = 1 the int sits directly
	/// after the string field with no padding.
	/// </summary>
	public string ws_message;
	public int ws_status;
	public string override_ind;

	/// <summary>
	/// Casts the two PBStrings to string and the PBLong to int.
	/// </summary>
	public static implicit operator c__srf_override_ansi(c__srf_override other) {
	return new c__srf_override_ansi {
		ws_message = (string)other.ws_message,ws_status = (int)other.ws_status,override_ind = (string)other.override_ind
	};
	}

	/// <summary>
	/// Builds a fresh class instance and casts each value back to its PowerBuilder type.
	/// </summary>
	public static implicit operator c__srf_override(c__srf_override_ansi other) {
		c__srf_override local = new c__srf_override();
		local.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		local.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		local.override_ind = (Sybase.PowerBuilder.PBString)other.override_ind;
		return local;
	}
}

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__srf_override_unicode
{
	/// <summary>
	/// Same layout as the _ansi struct, but the strings marshal as UTF-16.
	/// </summary>
	public string ws_message;
	public int ws_status;
	public string override_ind;

	/// <summary>
	/// Same three casts as the ANSI conversion.
	/// </summary>
	public static implicit operator c__srf_override_unicode(c__srf_override other) {
	return new c__srf_override_unicode {
		ws_message = (string)other.ws_message,ws_status = (int)other.ws_status,override_ind = (string)other.override_ind
	};
	}

	/// <summary>
	/// Rebuilds the class from the Unicode struct, field for field.
	/// </summary>
	public static implicit operator c__srf_override(c__srf_override_unicode other) {
		c__srf_override local = new c__srf_override();
		local.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		local.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		local.override_ind = (Sybase.PowerBuilder.PBString)other.override_ind;
		return local;
	}
}
