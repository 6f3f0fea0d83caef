/*
 * Defines PowerBuilder structure types for an action in-tray list, a manual action and action
 * remarks, and flat ansi and unicode structs that mirror them for marshaling. Each PBStructure
 * class holds PowerBuilder-typed fields, clones its array fields in Clone, and converts to and
 * from a positional PBUnboundedAnyArray. For that conversion, the order of the Add calls in
 * ToUnboundedAnyArray must match the 1-based indices read by the explicit PBAny operator. The
 * _ansi and _unicode structs differ only in CharSet, and their implicit operators cast each field
 * both ways between PowerBuilder and plain .NET types. Array fields have no place in the flat
 * structs, so those conversions carry only scalar fields.
 */
#pragma warning restore 109
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout with Pack = 1 marshals the fields in declared order with no padding between
/// them, so reordering or inserting a field changes the marshaled layout. No CharSet is given, so
/// string fields use the attribute's default Ansi marshaling.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__action_intray_details_ansi
{
	/// <summary>
	/// Fields mirror the PowerBuilder structure c__action_intray_details one for one. As the two
	/// operators below show, each int, DateTime and string here is read from or written to a
	/// PBLong, PBDateTime or PBString there.
	/// </summary>
	public int request_id;
	public int action_id;
	/// <summary>
	/// Date and time are kept as separate DateTime fields (assign_date/assign_time,
	/// due_date/due_time, request_date/request_time, status_date/status_time). Each is converted on
	/// its own, and nothing here combines a date part with its time part.
	/// </summary>
	public System.DateTime assign_date;
	public System.DateTime assign_time;
	public System.DateTime due_date;
	public System.DateTime due_time;
	public string priority;
	public string assign_name;
	public string customer_surname;
	public string customer_given_name;
	public string service_name;
	public string request_name;
	public string function_name;
	public System.DateTime request_date;
	public System.DateTime request_time;
	public string provider;
	public string provider_notified;
	public string officer_surname;
	public string officer_given_name;
	public string division;
	public string department_name;
	public int address_id;
	public int location_id;
	public string refer_no;
	public string user_id;
	/// <summary>
	/// Indicator fields are plain strings, and no set of allowed values is enforced here. Whatever
	/// the PBString holds is copied through unchanged.
	/// </summary>
	public string in_time_ind;
	public string escalated_ind;
	public string posted_ind;
	public string finalised_ind;
	public System.DateTime outcome_time;
	public string customer_house_no;
	public string customer_street_name;
	public string customer_street_type;
	public string customer_locality_name;
	/// <summary>
	/// GIS coordinates are strings, not numbers, so neither conversion parses them or checks any
	/// range.
	/// </summary>
	public string customer_gis_x_coord;
	public string customer_gis_y_coord;
	public string status;
	public string location_house_no;
	public string location_house_suffix;
	public string location_street_name;
	public string location_street_type;
	public string location_locality_name;
	public string location_gis_x_coord;
	public string location_gis_y_coord;
	public string request_description;
	public string status_code;
	public string action_comment;
	public string facility_name;
	public string outcome_code;
	public string reason_assigned;
	public System.DateTime date_notified;
	public System.DateTime status_date;
	public System.DateTime status_time;
	public string count_only;
	public string centre_name;
	public string location_name;
	public string officer_code;
	public string with_action;
	public string how_received;
	/// <summary>
	/// Because the operator is implicit, assigning a c__action_intray_details to a variable or
	/// parameter of this struct type runs it with no cast written by the caller. Every field is
	/// read through the PowerBuilder type's explicit conversion to int, DateTime or string.
	/// </summary>
	public static implicit operator c__action_intray_details_ansi(c__action_intray_details other)
	{
		// The initializer lists fields in declaration order. A field added to the struct but left
		// out here keeps its default (0, default(DateTime) or null) with no compile error, so this
		// list must grow together with the struct.
		return new c__action_intray_details_ansi() { request_id = (int)other.request_id, action_id = (int)other.action_id, assign_date = (System.DateTime)other.assign_date, assign_time = (System.DateTime)other.assign_time, due_date = (System.DateTime)other.due_date, due_time = (System.DateTime)other.due_time, priority = (string)other.priority, assign_name = (string)other.assign_name, customer_surname = (string)other.customer_surname, customer_given_name = (string)other.customer_given_name, service_name = (string)other.service_name, request_name = (string)other.request_name, function_name = (string)other.function_name, request_date = (System.DateTime)other.request_date, request_time = (System.DateTime)other.request_time, provider = (string)other.provider, provider_notified = (string)other.provider_notified, officer_surname = (string)other.officer_surname, officer_given_name = (string)other.officer_given_name, division = (string)other.division, department_name = (string)other.department_name, address_id = (int)other.address_id, location_id = (int)other.location_id, refer_no = (string)other.refer_no, user_id = (string)other.user_id, in_time_ind = (string)other.in_time_ind, escalated_ind = (string)other.escalated_ind, posted_ind = (string)other.posted_ind, finalised_ind = (string)other.finalised_ind, outcome_time = (System.DateTime)other.outcome_time, customer_house_no = (string)other.customer_house_no, customer_street_name = (string)other.customer_street_name, customer_street_type = (string)other.customer_street_type, customer_locality_name = (string)other.customer_locality_name, customer_gis_x_coord = (string)other.customer_gis_x_coord, customer_gis_y_coord = (string)other.customer_gis_y_coord, status = (string)other.status, location_house_no = (string)other.location_house_no, location_house_suffix = (string)other.location_house_suffix, location_street_name = (string)other.location_street_name, location_street_type = (string)other.location_street_type, location_locality_name = (string)other.location_locality_name, location_gis_x_coord = (string)other.location_gis_x_coord, location_gis_y_coord = (string)other.location_gis_y_coord, request_description = (string)other.request_description, status_code = (string)other.status_code, action_comment = (string)other.action_comment, facility_name = (string)other.facility_name, outcome_code = (string)other.outcome_code, reason_assigned = (string)other.reason_assigned, date_notified = (System.DateTime)other.date_notified, status_date = (System.DateTime)other.status_date, status_time = (System.DateTime)other.status_time, count_only = (string)other.count_only, centre_name = (string)other.centre_name, location_name = (string)other.location_name, officer_code = (string)other.officer_code, with_action = (string)other.with_action, how_received = (string)other.how_received };
	}
	/// <summary>
	/// Builds a new PowerBuilder structure and fills each field through casts from int, DateTime
	/// and string into PBLong, PBDateTime and PBString. Any field of the structure not assigned
	/// here keeps whatever its own declaration gives it.
	/// </summary>
	public static implicit operator c__action_intray_details(c__action_intray_details_ansi other)
	{
		// A fresh instance is created on every call, so changes to the returned structure do not
		// reach the struct it was built from.
		c__action_intray_details temp = new c__action_intray_details();
		// For example, a request_id of 42 here becomes a PBLong holding 42 on the PowerBuilder
		// side, and the forward operator casts it back to 42.
		temp.request_id = (Sybase.PowerBuilder.PBLong)other.request_id;
		temp.action_id = (Sybase.PowerBuilder.PBLong)other.action_id;
		// Each split date or time field is handed to PBDateTime as a whole DateTime value. How
		// PBDateTime treats the unused part is left to that type.
		temp.assign_date = (PBDateTime)other.assign_date;
		temp.assign_time = (PBDateTime)other.assign_time;
		temp.due_date = (PBDateTime)other.due_date;
		temp.due_time = (PBDateTime)other.due_time;
		temp.priority = (Sybase.PowerBuilder.PBString)other.priority;
		temp.assign_name = (Sybase.PowerBuilder.PBString)other.assign_name;
		temp.customer_surname = (Sybase.PowerBuilder.PBString)other.customer_surname;
		temp.customer_given_name = (Sybase.PowerBuilder.PBString)other.customer_given_name;
		temp.service_name = (Sybase.PowerBuilder.PBString)other.service_name;
		temp.request_name = (Sybase.PowerBuilder.PBString)other.request_name;
		temp.function_name = (Sybase.PowerBuilder.PBString)other.function_name;
		temp.request_date = (PBDateTime)other.request_date;
		temp.request_time = (PBDateTime)other.request_time;
		temp.provider = (Sybase.PowerBuilder.PBString)other.provider;
		temp.provider_notified = (Sybase.PowerBuilder.PBString)other.provider_notified;
		temp.officer_surname = (Sybase.PowerBuilder.PBString)other.officer_surname;
		temp.officer_given_name = (Sybase.PowerBuilder.PBString)other.officer_given_name;
		temp.division = (Sybase.PowerBuilder.PBString)other.division;
		temp.department_name = (Sybase.PowerBuilder.PBString)other.department_name;
		temp.address_id = (Sybase.PowerBuilder.PBLong)other.address_id;
		temp.location_id = (Sybase.PowerBuilder.PBLong)other.location_id;
		temp.refer_no = (Sybase.PowerBuilder.PBString)other.refer_no;
		temp.user_id = (Sybase.PowerBuilder.PBString)other.user_id;
		temp.in_time_ind = (Sybase.PowerBuilder.PBString)other.in_time_ind;
		temp.escalated_ind = (Sybase.PowerBuilder.PBString)other.escalated_ind;
		temp.posted_ind = (Sybase.PowerBuilder.PBString)other.posted_ind;
		temp.finalised_ind = (Sybase.PowerBuilder.PBString)other.finalised_ind;
		temp.outcome_time = (PBDateTime)other.outcome_time;
		temp.customer_house_no = (Sybase.PowerBuilder.PBString)other.customer_house_no;
		temp.customer_street_name = (Sybase.PowerBuilder.PBString)other.customer_street_name;
		temp.customer_street_type = (Sybase.PowerBuilder.PBString)other.customer_street_type;
		temp.customer_locality_name = (Sybase.PowerBuilder.PBString)other.customer_locality_name;
		temp.customer_gis_x_coord = (Sybase.PowerBuilder.PBString)other.customer_gis_x_coord;
		temp.customer_gis_y_coord = (Sybase.PowerBuilder.PBString)other.customer_gis_y_coord;
		temp.status = (Sybase.PowerBuilder.PBString)other.status;
		temp.location_house_no = (Sybase.PowerBuilder.PBString)other.location_house_no;
		temp.location_house_suffix = (Sybase.PowerBuilder.PBString)other.location_house_suffix;
		temp.location_street_name = (Sybase.PowerBuilder.PBString)other.location_street_name;
		temp.location_street_type = (Sybase.PowerBuilder.PBString)other.location_street_type;
		temp.location_locality_name = (Sybase.PowerBuilder.PBString)other.location_locality_name;
		temp.location_gis_x_coord = (Sybase.PowerBuilder.PBString)other.location_gis_x_coord;
		temp.location_gis_y_coord = (Sybase.PowerBuilder.PBString)other.location_gis_y_coord;
		temp.request_description = (Sybase.PowerBuilder.PBString)other.request_description;
		temp.status_code = (Sybase.PowerBuilder.PBString)other.status_code;
		temp.action_comment = (Sybase.PowerBuilder.PBString)other.action_comment;
		temp.facility_name = (Sybase.PowerBuilder.PBString)other.facility_name;
		temp.outcome_code = (Sybase.PowerBuilder.PBString)other.outcome_code;
		temp.reason_assigned = (Sybase.PowerBuilder.PBString)other.reason_assigned;
		temp.date_notified = (PBDateTime)other.date_notified;
		temp.status_date = (PBDateTime)other.status_date;
		temp.status_time = (PBDateTime)other.status_time;
		temp.count_only = (Sybase.PowerBuilder.PBString)other.count_only;
		temp.centre_name = (Sybase.PowerBuilder.PBString)other.centre_name;
		temp.location_name = (Sybase.PowerBuilder.PBString)other.location_name;
		temp.officer_code = (Sybase.PowerBuilder.PBString)other.officer_code;
		temp.with_action = (Sybase.PowerBuilder.PBString)other.with_action;
		temp.how_received = (Sybase.PowerBuilder.PBString)other.how_received;
		return temp;
	}
}
/// <summary>
/// Same fields in the same order as the ansi struct. Only CharSet.Unicode differs, so string fields
/// marshal as UTF-16 rather than ANSI.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__action_intray_details_unicode
{
	public int request_id;
	public int action_id;
	public System.DateTime assign_date;
	public System.DateTime assign_time;
	public System.DateTime due_date;
	public System.DateTime due_time;
	public string priority;
	public string assign_name;
	public string customer_surname;
	public string customer_given_name;
	public string service_name;
	public string request_name;
	public string function_name;
	public System.DateTime request_date;
	public System.DateTime request_time;
	public string provider;
	public string provider_notified;
	public string officer_surname;
	public string officer_given_name;
	public string division;
	public string department_name;
	public int address_id;
	public int location_id;
	public string refer_no;
	public string user_id;
	public string in_time_ind;
	public string escalated_ind;
	public string posted_ind;
	public string finalised_ind;
	public System.DateTime outcome_time;
	public string customer_house_no;
	public string customer_street_name;
	public string customer_street_type;
	public string customer_locality_name;
	public string customer_gis_x_coord;
	public string customer_gis_y_coord;
	public string status;
	public string location_house_no;
	public string location_house_suffix;
	public string location_street_name;
	public string location_street_type;
	public string location_locality_name;
	public string location_gis_x_coord;
	public string location_gis_y_coord;
	public string request_description;
	public string status_code;
	public string action_comment;
	public string facility_name;
	public string outcome_code;
	public string reason_assigned;
	public System.DateTime date_notified;
	public System.DateTime status_date;
	public System.DateTime status_time;
	public string count_only;
	public string centre_name;
	public string location_name;
	public string officer_code;
	public string with_action;
	public string how_received;
	/// <summary>
	/// Performs the same field-by-field copy as the ansi operator. Both operators must be updated
	/// together whenever c__action_intray_details gains or loses a field.
	/// </summary>
	public static implicit operator c__action_intray_details_unicode(c__action_intray_details other)
	{
		return new c__action_intray_details_unicode() { request_id = (int)other.request_id, action_id = (int)other.action_id, assign_date = (System.DateTime)other.assign_date, assign_time = (System.DateTime)other.assign_time, due_date = (System.DateTime)other.due_date, due_time = (System.DateTime)other.due_time, priority = (string)other.priority, assign_name = (string)other.assign_name, customer_surname = (string)other.customer_surname, customer_given_name = (string)other.customer_given_name, service_name = (string)other.service_name, request_name = (string)other.request_name, function_name = (string)other.function_name, request_date = (System.DateTime)other.request_date, request_time = (System.DateTime)other.request_time, provider = (string)other.provider, provider_notified = (string)other.provider_notified, officer_surname = (string)other.officer_surname, officer_given_name = (string)other.officer_given_name, division = (string)other.division, department_name = (string)other.department_name, address_id = (int)other.address_id, location_id = (int)other.location_id, refer_no = (string)other.refer_no, user_id = (string)other.user_id, in_time_ind = (string)other.in_time_ind, escalated_ind = (string)other.escalated_ind, posted_ind = (string)other.posted_ind, finalised_ind = (string)other.finalised_ind, outcome_time = (System.DateTime)other.outcome_time, customer_house_no = (string)other.customer_house_no, customer_street_name = (string)other.customer_street_name, customer_street_type = (string)other.customer_street_type, customer_locality_name = (string)other.customer_locality_name, customer_gis_x_coord = (string)other.customer_gis_x_coord, customer_gis_y_coord = (string)other.customer_gis_y_coord, status = (string)other.status, location_house_no = (string)other.location_house_no, location_house_suffix = (string)other.location_house_suffix, location_street_name = (string)other.location_street_name, location_street_type = (string)other.location_street_type, location_locality_name = (string)other.location_locality_name, location_gis_x_coord = (string)other.location_gis_x_coord, location_gis_y_coord = (string)other.location_gis_y_coord, request_description = (string)other.request_description, status_code = (string)other.status_code, action_comment = (string)other.action_comment, facility_name = (string)other.facility_name, outcome_code = (string)other.outcome_code, reason_assigned = (string)other.reason_assigned, date_notified = (System.DateTime)other.date_notified, status_date = (System.DateTime)other.status_date, status_time = (System.DateTime)other.status_time, count_only = (string)other.count_only, centre_name = (string)other.centre_name, location_name = (string)other.location_name, officer_code = (string)other.officer_code, with_action = (string)other.with_action, how_received = (string)other.how_received };
	}
	/// <summary>
	/// Mirror of the ansi reverse conversion: it creates a new structure on each call and casts
	/// every field back into its PowerBuilder type.
	/// </summary>
	public static implicit operator c__action_intray_details(c__action_intray_details_unicode other)
	{
		c__action_intray_details temp = new c__action_intray_details();
		temp.request_id = (Sybase.PowerBuilder.PBLong)other.request_id;
		temp.action_id = (Sybase.PowerBuilder.PBLong)other.action_id;
		temp.assign_date = (PBDateTime)other.assign_date;
		temp.assign_time = (PBDateTime)other.assign_time;
		temp.due_date = (PBDateTime)other.due_date;
		temp.due_time = (PBDateTime)other.due_time;
		temp.priority = (Sybase.PowerBuilder.PBString)other.priority;
		temp.assign_name = (Sybase.PowerBuilder.PBString)other.assign_name;
		temp.customer_surname = (Sybase.PowerBuilder.PBString)other.customer_surname;
		temp.customer_given_name = (Sybase.PowerBuilder.PBString)other.customer_given_name;
		temp.service_name = (Sybase.PowerBuilder.PBString)other.service_name;
		temp.request_name = (Sybase.PowerBuilder.PBString)other.request_name;
		temp.function_name = (Sybase.PowerBuilder.PBString)other.function_name;
		temp.request_date = (PBDateTime)other.request_date;
		temp.request_time = (PBDateTime)other.request_time;
		temp.provider = (Sybase.PowerBuilder.PBString)other.provider;
		temp.provider_notified = (Sybase.PowerBuilder.PBString)other.provider_notified;
		temp.officer_surname = (Sybase.PowerBuilder.PBString)other.officer_surname;
		temp.officer_given_name = (Sybase.PowerBuilder.PBString)other.officer_given_name;
		temp.division = (Sybase.PowerBuilder.PBString)other.division;
		temp.department_name = (Sybase.PowerBuilder.PBString)other.department_name;
		temp.address_id = (Sybase.PowerBuilder.PBLong)other.address_id;
		temp.location_id = (Sybase.PowerBuilder.PBLong)other.location_id;
		temp.refer_no = (Sybase.PowerBuilder.PBString)other.refer_no;
		temp.user_id = (Sybase.PowerBuilder.PBString)other.user_id;
		temp.in_time_ind = (Sybase.PowerBuilder.PBString)other.in_time_ind;
		temp.escalated_ind = (Sybase.PowerBuilder.PBString)other.escalated_ind;
		temp.posted_ind = (Sybase.PowerBuilder.PBString)other.posted_ind;
		temp.finalised_ind = (Sybase.PowerBuilder.PBString)other.finalised_ind;
		temp.outcome_time = (PBDateTime)other.outcome_time;
		temp.customer_house_no = (Sybase.PowerBuilder.PBString)other.customer_house_no;
		temp.customer_street_name = (Sybase.PowerBuilder.PBString)other.customer_street_name;
		temp.customer_street_type = (Sybase.PowerBuilder.PBString)other.customer_street_type;
		temp.customer_locality_name = (Sybase.PowerBuilder.PBString)other.customer_locality_name;
		temp.customer_gis_x_coord = (Sybase.PowerBuilder.PBString)other.customer_gis_x_coord;
		temp.customer_gis_y_coord = (Sybase.PowerBuilder.PBString)other.customer_gis_y_coord;
		temp.status = (Sybase.PowerBuilder.PBString)other.status;
		temp.location_house_no = (Sybase.PowerBuilder.PBString)other.location_house_no;
		temp.location_house_suffix = (Sybase.PowerBuilder.PBString)other.location_house_suffix;
		temp.location_street_name = (Sybase.PowerBuilder.PBString)other.location_street_name;
		temp.location_street_type = (Sybase.PowerBuilder.PBString)other.location_street_type;
		temp.location_locality_name = (Sybase.PowerBuilder.PBString)other.location_locality_name;
		temp.location_gis_x_coord = (Sybase.PowerBuilder.PBString)other.location_gis_x_coord;
		temp.location_gis_y_coord = (Sybase.PowerBuilder.PBString)other.location_gis_y_coord;
		temp.request_description = (Sybase.PowerBuilder.PBString)other.request_description;
		temp.status_code = (Sybase.PowerBuilder.PBString)other.status_code;
		temp.action_comment = (Sybase.PowerBuilder.PBString)other.action_comment;
		temp.facility_name = (Sybase.PowerBuilder.PBString)other.facility_name;
		temp.outcome_code = (Sybase.PowerBuilder.PBString)other.outcome_code;
		temp.reason_assigned = (Sybase.PowerBuilder.PBString)other.reason_assigned;
		temp.date_notified = (PBDateTime)other.date_notified;
		temp.status_date = (PBDateTime)other.status_date;
		temp.status_time = (PBDateTime)other.status_time;
		temp.count_only = (Sybase.PowerBuilder.PBString)other.count_only;
		temp.centre_name = (Sybase.PowerBuilder.PBString)other.centre_name;
		temp.location_name = (Sybase.PowerBuilder.PBString)other.location_name;
		temp.officer_code = (Sybase.PowerBuilder.PBString)other.officer_code;
		temp.with_action = (Sybase.PowerBuilder.PBString)other.with_action;
		temp.how_received = (Sybase.PowerBuilder.PBString)other.how_received;
		return temp;
	}
}

/// <summary>
/// The PBGroup attribute ties this class to the PowerBuilder structure named action_intray_list in
/// the given library, with PBStructure as the runtime base that supplies Clone and positional
/// conversion.
/// </summary>
[PBGroup("action_intray_list", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__action_intray_list : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// Starts from base.Clone, then replaces the detail array with the array's own Clone, so the
	/// copy gets its own array object rather than the original's. ws_status and ws_message are
	/// reassigned directly.
	/// </summary>
	public override object Clone()
	{
		var temp = (c__action_intray_list)base.Clone();
		temp.action_intray_det = (Sybase.PowerBuilder.PBUnboundedArray)((Sybase.PowerBuilder.PBArray)action_intray_det).Clone();
		temp.ws_status = ws_status;
		temp.ws_message = ws_message;
		return temp;
	}
	/// <summary>
	/// PBArray records the element type for the runtime. It must name the same type that is passed
	/// to the PBUnboundedArray constructor on the next line.
	/// </summary>
	[PBArray(typeof(c__action_intray_details))]
	public Sybase.PowerBuilder.PBUnboundedArray action_intray_det = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__action_intray_details));
	/// <summary>
	/// Both scalars start at the PowerBuilder default value for their type, so a list built with
	/// new reports those defaults until a caller sets them.
	/// </summary>
	public Sybase.PowerBuilder.PBLong ws_status = PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// Accepts either shape a PBAny can hold for this structure: the positional array produced by
	/// ToUnboundedAnyArray, or an instance of this class itself.
	/// </summary>
	public static explicit operator c__action_intray_list(PBAny v)
	{
		// In the positional form, element 1 is the detail array, 2 the status and 3 the message,
		// matching the three Add calls below in order. Changing the order in one method but not
		// the other would put values in the wrong fields or fail the casts.
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray temp = (PBUnboundedArray)(PBArray)v;
			c__action_intray_list tempStructure = new c__action_intray_list();
			// Element 1 is cast through PBAny and PBArray to reach PBUnboundedArray, since the
			// positional array stores every element as a PBAny.
			tempStructure.action_intray_det = (Sybase.PowerBuilder.PBUnboundedArray)(PBArray)(Sybase.PowerBuilder.PBAny)temp[1];
			tempStructure.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)temp[2];
			tempStructure.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)temp[3];
			return tempStructure;
		}
		// Any other held value is cast straight to this class, so a PBAny holding neither a
		// PBUnboundedArray nor a c__action_intray_list fails at this cast.
		return (c__action_intray_list)v.Value;
	}
	/// <summary>
	/// Packs the fields in declaration order, each wrapped in PBAny, and adds the detail array as a
	/// single element rather than flattening it. Example: a list with two detail rows, status 0 and
	/// message "OK" gives a three-element array whose element 1 holds the two-row array, element 2
	/// holds 0 and element 3 holds "OK".
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray temp = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		temp.Add(new PBAny(action_intray_det));
		temp.Add(new PBAny(ws_status));
		temp.Add(new PBAny(ws_message));
		return temp;
	}
}

/// <summary>
/// Only the two scalar fields of c__action_intray_list appear here. The detail array has no
/// counterpart in this struct.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__action_intray_list_ansi
{
	public int ws_status;
	public string ws_message;
	/// <summary>
	/// Converting to this struct keeps ws_status and ws_message only; the rows in action_intray_det
	/// are not carried over.
	/// </summary>
	public static implicit operator c__action_intray_list_ansi(c__action_intray_list other)
	{
		return new c__action_intray_list_ansi() { ws_status = (int)other.ws_status, ws_message = (string)other.ws_message };
	}
	/// <summary>
	/// The result's action_intray_det is the empty array from the class's field initializer. So a
	/// list with five detail rows converted to this struct and back returns with zero rows but the
	/// same status and message.
	/// </summary>
	public static implicit operator c__action_intray_list(c__action_intray_list_ansi other)
	{
		c__action_intray_list temp = new c__action_intray_list();
		temp.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		temp.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		return temp;
	}
}
/// <summary>
/// Unicode twin of the list struct, with the same two fields in the same order. Strings marshal as
/// UTF-16, and the detail array is likewise absent.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__action_intray_list_unicode
{
	public int ws_status;
	public string ws_message;
	/// <summary>
	/// Like the ansi operator, this copies status and message only and leaves action_intray_det
	/// behind.
	/// </summary>
	public static implicit operator c__action_intray_list_unicode(c__action_intray_list other)
	{
		return new c__action_intray_list_unicode() { ws_status = (int)other.ws_status, ws_message = (string)other.ws_message };
	}
	/// <summary>
	/// Returns a new list whose detail array is the empty default, since no array value exists in
	/// the source struct.
	/// </summary>
	public static implicit operator c__action_intray_list(c__action_intray_list_unicode other)
	{
		c__action_intray_list temp = new c__action_intray_list();
		temp.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		temp.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		return temp;
	}
}

/// <summary>
/// Ties this class to the PowerBuilder structure named action_manual. It has no array fields, only
/// scalars.
/// </summary>
[PBGroup("action_manual", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__action_manual : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// With no nested arrays there is nothing to copy in depth, so after base.Clone the three
	/// scalar fields are simply reassigned.
	/// </summary>
	public override object Clone()
	{
		var temp = (c__action_manual)base.Clone();
		temp.ws_status = ws_status;
		temp.ws_message = ws_message;
		temp.action_id = action_id;
		return temp;
	}
	/// <summary>
	/// All three fields start at PowerBuilder defaults, and their declaration order matches the
	/// positional order used below.
	/// </summary>
	public Sybase.PowerBuilder.PBLong ws_status = PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = PBString.DefaultValue;
	public Sybase.PowerBuilder.PBLong action_id = PBLong.DefaultValue;
	/// <summary>
	/// The positional order here is status, message, action_id, whereas c__action_remarks puts
	/// action_id first. Each class's indices must match its own ToUnboundedAnyArray, not another
	/// class's.
	/// </summary>
	public static explicit operator c__action_manual(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray temp = (PBUnboundedArray)(PBArray)v;
			c__action_manual tempStructure = new c__action_manual();
			// Element 1 becomes ws_status, element 2 ws_message and element 3 action_id, each
			// through PBAny to its PowerBuilder type.
			tempStructure.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)temp[1];
			tempStructure.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)temp[2];
			tempStructure.action_id = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)temp[3];
			return tempStructure;
		}
		// A held value that is not a positional array must already be a c__action_manual, or this
		// cast fails.
		return (c__action_manual)v.Value;
	}
	/// <summary>
	/// Emits status, message and action_id in that order; for example, status 0, message "OK" and
	/// action 7 become a three-element array in that order, which the explicit operator reads back
	/// at indices 1, 2 and 3.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray temp = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		temp.Add(new PBAny(ws_status));
		temp.Add(new PBAny(ws_message));
		temp.Add(new PBAny(action_id));
		return temp;
	}
}

/// <summary>
/// Holds all three fields of c__action_manual, so converting both ways loses no value. Field order
/// matches the class declaration.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__action_manual_ansi
{
	public int ws_status;
	public string ws_message;
	public int action_id;
	/// <summary>
	/// Casts each PowerBuilder field down to int or string in one object initializer.
	/// </summary>
	public static implicit operator c__action_manual_ansi(c__action_manual other)
	{
		return new c__action_manual_ansi() { ws_status = (int)other.ws_status, ws_message = (string)other.ws_message, action_id = (int)other.action_id };
	}
	/// <summary>
	/// Builds a new c__action_manual on each call and sets all three fields, so nothing is left at
	/// its default.
	/// </summary>
	public static implicit operator c__action_manual(c__action_manual_ansi other)
	{
		c__action_manual temp = new c__action_manual();
		temp.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		temp.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		temp.action_id = (Sybase.PowerBuilder.PBLong)other.action_id;
		return temp;
	}
}
/// <summary>
/// Unicode twin of the manual-action struct, with identical fields. Only the string marshaling
/// differs.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__action_manual_unicode
{
	public int ws_status;
	public string ws_message;
	public int action_id;
	/// <summary>
	/// Performs the same three-field copy as the ansi operator; keep the two in step if
	/// c__action_manual changes.
	/// </summary>
	public static implicit operator c__action_manual_unicode(c__action_manual other)
	{
		return new c__action_manual_unicode() { ws_status = (int)other.ws_status, ws_message = (string)other.ws_message, action_id = (int)other.action_id };
	}
	/// <summary>
	/// Mirror of the ansi reverse conversion, producing a fully populated new c__action_manual.
	/// </summary>
	public static implicit operator c__action_manual(c__action_manual_unicode other)
	{
		c__action_manual temp = new c__action_manual();
		temp.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		temp.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		temp.action_id = (Sybase.PowerBuilder.PBLong)other.action_id;
		return temp;
	}
}

/// <summary>
/// Ties this class to the PowerBuilder structure named action_remarks, which holds an action id, an
/// array of remark detail rows, and status and message fields.
/// </summary>
[PBGroup("action_remarks", PBGroupType.Structure, "c:\\devt\\elrilin\\belnenor\\talrotec.pbl", null)]
public class c__action_remarks : Sybase.PowerBuilder.PBStructure
{
	/// <summary>
	/// After base.Clone, the remark array is replaced by its own Clone so the copy gets its own
	/// array object, while action_id, ws_status and ws_message are reassigned directly.
	/// </summary>
	public override object Clone()
	{
		var temp = (c__action_remarks)base.Clone();
		temp.action_id = action_id;
		temp.act_remark_dets = (Sybase.PowerBuilder.PBUnboundedArray)((Sybase.PowerBuilder.PBArray)act_remark_dets).Clone();
		temp.ws_status = ws_status;
		temp.ws_message = ws_message;
		return temp;
	}
	public Sybase.PowerBuilder.PBLong action_id = PBLong.DefaultValue;
	/// <summary>
	/// Element type c__action_remark_details is named both in the attribute and in the constructor
	/// call; the two must agree.
	/// </summary>
	[PBArray(typeof(c__action_remark_details))]
	public Sybase.PowerBuilder.PBUnboundedArray act_remark_dets = new Sybase.PowerBuilder.PBUnboundedArray(typeof(c__action_remark_details));
	public Sybase.PowerBuilder.PBLong ws_status = PBLong.DefaultValue;
	public Sybase.PowerBuilder.PBString ws_message = PBString.DefaultValue;
	/// <summary>
	/// Reads four positional elements, one more than the other classes here, because action_id
	/// precedes the array.
	/// </summary>
	public static explicit operator c__action_remarks(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray temp = (PBUnboundedArray)(PBArray)v;
			c__action_remarks tempStructure = new c__action_remarks();
			// Example: ToUnboundedAnyArray on remarks for action 12 with three rows gives element
			// 1 = 12 and element 2 = the three-row array; this operator reads them back into
			// action_id and act_remark_dets.
			tempStructure.action_id = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)temp[1];
			tempStructure.act_remark_dets = (Sybase.PowerBuilder.PBUnboundedArray)(PBArray)(Sybase.PowerBuilder.PBAny)temp[2];
			tempStructure.ws_status = (Sybase.PowerBuilder.PBLong)(Sybase.PowerBuilder.PBAny)temp[3];
			tempStructure.ws_message = (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBAny)temp[4];
			return tempStructure;
		}
		// Non-array values must already be a c__action_remarks, or the cast fails.
		return (c__action_remarks)v.Value;
	}
	/// <summary>
	/// The order action_id, act_remark_dets, ws_status, ws_message defines indices 1 to 4 for the
	/// explicit operator above.
	/// </summary>
	public override Sybase.PowerBuilder.PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		Sybase.PowerBuilder.PBUnboundedAnyArray temp = new Sybase.PowerBuilder.PBUnboundedAnyArray();
		temp.Add(new PBAny(action_id));
		temp.Add(new PBAny(act_remark_dets));
		temp.Add(new PBAny(ws_status));
		temp.Add(new PBAny(ws_message));
		return temp;
	}
}

/// <summary>
/// Carries action_id, ws_status and ws_message but not act_remark_dets, so remark rows never pass
/// through this struct.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
public struct c__action_remarks_ansi
{
	public int action_id;
	public int ws_status;
	public string ws_message;
	/// <summary>
	/// Copies the three scalar fields; the remark array on the source is not read.
	/// </summary>
	public static implicit operator c__action_remarks_ansi(c__action_remarks other)
	{
		return new c__action_remarks_ansi() { action_id = (int)other.action_id, ws_status = (int)other.ws_status, ws_message = (string)other.ws_message };
	}
	/// <summary>
	/// Returns new remarks whose act_remark_dets is the empty default array, so a round trip keeps
	/// the action id, status and message but drops every remark row.
	/// </summary>
	public static implicit operator c__action_remarks(c__action_remarks_ansi other)
	{
		c__action_remarks temp = new c__action_remarks();
		temp.action_id = (Sybase.PowerBuilder.PBLong)other.action_id;
		temp.ws_status = (Sybase.PowerBuilder.PBLong)other.ws_status;
		temp.ws_message = (Sybase.PowerBuilder.PBString)other.ws_message;
		return temp;
	}
}
