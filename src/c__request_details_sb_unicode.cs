/*
 * Gives the request details record a plain .NET shape for marshalling to native code, with every
 * string field carried as UTF-16. It holds the same 53 fields in the same order as
 * c__request_details_sb_ansi and differs only in its character set. Two implicit operators copy
 * all fields between this struct and c__request_details_sb, casting PowerBuilder longs, strings
 * and datetimes to int, string and DateTime and back.
 */
using System;

/// <summary>
/// CharSet.Unicode makes each string field marshal as a pointer to a null-terminated
/// two-byte-per-character string, so text is not limited to one code page. Pack = 1 and sequential
/// layout keep the fields in declaration order with no padding, so the native counterpart must
/// match that order exactly.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
public struct c__request_details_sb_unicode
{
	/// <summary>
	/// The int fields sit between the strings exactly as declared; reordering them, or any other
	/// field, changes the offsets the native side reads.
	/// </summary>
	public int request_id;
	public string service_code;
	public string request_code;
	public string function_code;
	public string service_name;
	public string request_name;
	public string function_name;
	public string request_type_code;
	public string request_type;
	/// <summary>
	/// request_datetime, due_datetime and status_datetime are the only DateTime fields, and the
	/// only ones exchanged with PBDateTime in the operators below.
	/// </summary>
	public DateTime request_datetime;
	public DateTime due_datetime;
	public DateTime status_datetime;
	public string division_code;
	public string division_name;
	public string department_code;
	public string department_name;
	public string provider_code;
	public string provider_name;
	public string outcome_code;
	public string outcome;
	public string in_time_ind;
	public string finalised_ind;
	public string count_only;
	public string centre_code;
	public string centre_name;
	public string priority_code;
	public string priority;
	public string status;
	public string refer_no;
	public string officer_responsible_code;
	public string officer_responsible_name;
	public string input_by_code;
	public string input_by_name;
	public string how_received_code;
	public string how_received_name;
	public string request_description;
	public string request_instruction;
	/// <summary>
	/// ws_status and ws_message are copied like every other field; nothing in this struct reads or
	/// checks them.
	/// </summary>
	public int ws_status;
	public string ws_message;
	public string request_comments;
	public int name_id;
	public int address_id;
	public int location_id;
	public string escalated_ind;
	public string with_action;
	public string address_type;
	public string address_desc;
	public int audit_count;
	public string status_code;
	public string resp_officer_div;
	public string resp_officer_dep;
	public string input_officer_div;
	public string input_officer_dep;

	/// <summary>
	/// Fills a new struct from a c__request_details_sb, one field per initializer entry, using the
	/// explicit conversions from the PowerBuilder types to int, string and DateTime. A field
	/// missing from the initializer would still compile but would stay at its default of 0, null or
	/// DateTime.MinValue. Every field added to the struct therefore needs an entry here and in the
	/// reverse operator.
	/// </summary>
	public static implicit operator c__request_details_sb_unicode(c__request_details_sb other)
	{
		// Apart from the target type, this initializer is identical to the one in
		// c__request_details_sb_ansi; the character set only matters once the struct is
		// marshalled, not during this copy.
		return new c__request_details_sb_unicode
		{
			request_id = (int) other.request_id,
			service_code = (string) other.service_code,
			request_code = (string) other.request_code,
			function_code = (string) other.function_code,
			service_name = (string) other.service_name,
			request_name = (string) other.request_name,
			function_name = (string) other.function_name,
			request_type_code = (string) other.request_type_code,
			request_type = (string) other.request_type,
			request_datetime = (DateTime) other.request_datetime,
			due_datetime = (DateTime) other.due_datetime,
			status_datetime = (DateTime) other.status_datetime,
			division_code = (string) other.division_code,
			division_name = (string) other.division_name,
			department_code = (string) other.department_code,
			department_name = (string) other.department_name,
			provider_code = (string) other.provider_code,
			provider_name = (string) other.provider_name,
			outcome_code = (string) other.outcome_code,
			outcome = (string) other.outcome,
			in_time_ind = (string) other.in_time_ind,
			finalised_ind = (string) other.finalised_ind,
			count_only = (string) other.count_only,
			centre_code = (string) other.centre_code,
			centre_name = (string) other.centre_name,
			priority_code = (string) other.priority_code,
			priority = (string) other.priority,
			status = (string) other.status,
			refer_no = (string) other.refer_no,
			officer_responsible_code = (string) other.officer_responsible_code,
			officer_responsible_name = (string) other.officer_responsible_name,
			input_by_code = (string) other.input_by_code,
			input_by_name = (string) other.input_by_name,
			how_received_code = (string) other.how_received_code,
			how_received_name = (string) other.how_received_name,
			request_description = (string) other.request_description,
			request_instruction = (string) other.request_instruction,
			ws_status = (int) other.ws_status,
			ws_message = (string) other.ws_message,
			request_comments = (string) other.request_comments,
			name_id = (int) other.name_id,
			address_id = (int) other.address_id,
			location_id = (int) other.location_id,
			escalated_ind = (string) other.escalated_ind,
			with_action = (string) other.with_action,
			address_type = (string) other.address_type,
			address_desc = (string) other.address_desc,
			audit_count = (int) other.audit_count,
			status_code = (string) other.status_code,
			resp_officer_div = (string) other.resp_officer_div,
			resp_officer_dep = (string) other.resp_officer_dep,
			input_officer_div = (string) other.input_officer_div,
			input_officer_dep = (string) other.input_officer_dep
		};
	}

	/// <summary>
	/// Turns the struct back into a c__request_details_sb, wrapping each int in PBLong, each string
	/// in PBString and each DateTime in PBDateTime. A round trip through both operators keeps each
	/// value: for example, an audit_count of 3 goes out as int 3 and returns as PBLong 3.
	/// </summary>
	public static implicit operator c__request_details_sb(c__request_details_sb_unicode other)
	{
		// The output is a new object on every call; members of c__request_details_sb that are not
		// assigned below keep whatever its constructor sets.
		c__request_details_sb output = new c__request_details_sb();

		output.request_id = (Sybase.PowerBuilder.PBLong) other.request_id;
		output.service_code = (Sybase.PowerBuilder.PBString) other.service_code;
		output.request_code = (Sybase.PowerBuilder.PBString) other.request_code;
		output.function_code = (Sybase.PowerBuilder.PBString) other.function_code;
		output.service_name = (Sybase.PowerBuilder.PBString) other.service_name;
		output.request_name = (Sybase.PowerBuilder.PBString) other.request_name;
		output.function_name = (Sybase.PowerBuilder.PBString) other.function_name;
		output.request_type_code = (Sybase.PowerBuilder.PBString) other.request_type_code;
		output.request_type = (Sybase.PowerBuilder.PBString) other.request_type;
		// These three lines are the only PBDateTime conversions and must stay in step with the
		// DateTime casts in the operator above.
		output.request_datetime = (Sybase.PowerBuilder.PBDateTime) other.request_datetime;
		output.due_datetime = (Sybase.PowerBuilder.PBDateTime) other.due_datetime;
		output.status_datetime = (Sybase.PowerBuilder.PBDateTime) other.status_datetime;
		output.division_code = (Sybase.PowerBuilder.PBString) other.division_code;
		output.division_name = (Sybase.PowerBuilder.PBString) other.division_name;
		output.department_code = (Sybase.PowerBuilder.PBString) other.department_code;
		output.department_name = (Sybase.PowerBuilder.PBString) other.department_name;
		output.provider_code = (Sybase.PowerBuilder.PBString) other.provider_code;
		output.provider_name = (Sybase.PowerBuilder.PBString) other.provider_name;
		output.outcome_code = (Sybase.PowerBuilder.PBString) other.outcome_code;
		output.outcome = (Sybase.PowerBuilder.PBString) other.outcome;
		output.in_time_ind = (Sybase.PowerBuilder.PBString) other.in_time_ind;
		output.finalised_ind = (Sybase.PowerBuilder.PBString) other.finalised_ind;
		output.count_only = (Sybase.PowerBuilder.PBString) other.count_only;
		output.centre_code = (Sybase.PowerBuilder.PBString) other.centre_code;
		output.centre_name = (Sybase.PowerBuilder.PBString) other.centre_name;
		output.priority_code = (Sybase.PowerBuilder.PBString) other.priority_code;
		output.priority = (Sybase.PowerBuilder.PBString) other.priority;
		output.status = (Sybase.PowerBuilder.PBString) other.status;
		output.refer_no = (Sybase.PowerBuilder.PBString) other.refer_no;
		output.officer_responsible_code = (Sybase.PowerBuilder.PBString) other.officer_responsible_code;
		output.officer_responsible_name = (Sybase.PowerBuilder.PBString) other.officer_responsible_name;
		output.input_by_code = (Sybase.PowerBuilder.PBString) other.input_by_code;
		output.input_by_name = (Sybase.PowerBuilder.PBString) other.input_by_name;
		output.how_received_code = (Sybase.PowerBuilder.PBString) other.how_received_code;
		output.how_received_name = (Sybase.PowerBuilder.PBString) other.how_received_name;
		output.request_description = (Sybase.PowerBuilder.PBString) other.request_description;
		output.request_instruction = (Sybase.PowerBuilder.PBString) other.request_instruction;
		// ws_status is one of the six ints rewrapped as PBLong, along with request_id, name_id,
		// address_id, location_id and audit_count.
		output.ws_status = (Sybase.PowerBuilder.PBLong) other.ws_status;
		output.ws_message = (Sybase.PowerBuilder.PBString) other.ws_message;
		output.request_comments = (Sybase.PowerBuilder.PBString) other.request_comments;
		output.name_id = (Sybase.PowerBuilder.PBLong) other.name_id;
		output.address_id = (Sybase.PowerBuilder.PBLong) other.address_id;
		output.location_id = (Sybase.PowerBuilder.PBLong) other.location_id;
		output.escalated_ind = (Sybase.PowerBuilder.PBString) other.escalated_ind;
		output.with_action = (Sybase.PowerBuilder.PBString) other.with_action;
		output.address_type = (Sybase.PowerBuilder.PBString) other.address_type;
		output.address_desc = (Sybase.PowerBuilder.PBString) other.address_desc;
		output.audit_count = (Sybase.PowerBuilder.PBLong) other.audit_count;
		output.status_code = (Sybase.PowerBuilder.PBString) other.status_code;
		output.resp_officer_div = (Sybase.PowerBuilder.PBString) other.resp_officer_div;
		output.resp_officer_dep = (Sybase.PowerBuilder.PBString) other.resp_officer_dep;
		output.input_officer_div = (Sybase.PowerBuilder.PBString) other.input_officer_div;
		output.input_officer_dep = (Sybase.PowerBuilder.PBString) other.input_officer_dep;

		// Because the operator is implicit, assigning this struct to a c__request_details_sb
		// variable yields this object without an explicit call.
		return output;
	}
}
