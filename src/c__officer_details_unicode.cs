/*
 * Holds an officer record as a flat, sequentially laid out structure of 32 strings followed by two
 * ints, so it can be handed to native code with wide-character strings. It converts implicitly to
 * and from c__officer_details. Both operators copy every field by name, so a field added in one
 * place must also be added to this struct and to both operators, or it is lost on a round trip.
 */
using System.Runtime.InteropServices;

using Sybase.PowerBuilder;


/// <summary>
/// Sequential layout with Pack = 1 keeps the fields in declaration order with no padding.
/// CharSet.Unicode makes each string field marshal as a UTF-16 string pointer, so reordering or
/// retyping fields changes the layout the native side reads.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__officer_details_unicode
{
	public string responsible_code;
	public string surname;
	public string given_names;
	public string telephone;
	public string supervisor_code;
	public string user_id;
	public string mail_id;
	public string group_code;
	public string status_ind;
	public string other_officer;
	public string terminate_ind;
	public string fax_no;
	public string level_no;
	public string div_code;
	public string dep_code;
	public string default_printer;
	public string mobile_no;
	public string location;
	public string officer_type;
	public string provider_no;
	public string comments;
	public string profile_name;
	public string profile_password;
	public string mail_client_type;
	public string calendar_code;
	public string user_profile;
	public string security_group;
	public string case_mgr;
	public string class_name;
	public string centre_name;
	public string div_name;
	public string dep_name;
	/// <summary>
	/// The two counts are the only non-string fields and sit last, after all 32 strings, which the
	/// native definition must match.
	/// </summary>
	public int request_count;
	public int action_count;

	/// <summary>
	/// Each PBString and PBLong field on the source is converted to a plain string or int as it is
	/// assigned, so the struct holds ordinary .NET values that are ready for marshalling.
	/// </summary>
	public static implicit operator c__officer_details_unicode (c__officer_details other)
	{
		return new c__officer_details_unicode() {
			responsible_code = other.responsible_code, 
			surname = other.surname, 
			given_names = other.given_names, 
			telephone = other.telephone, 
			supervisor_code = other.supervisor_code, 
			user_id = other.user_id, 
			mail_id = other.mail_id, 
			group_code = other.group_code, 
			status_ind = other.status_ind, 
			other_officer = other.other_officer, 
			terminate_ind = other.terminate_ind, 
			fax_no = other.fax_no, 
			level_no = other.level_no, 
			div_code = other.div_code, 
			dep_code = other.dep_code, 
			default_printer = other.default_printer, 
			mobile_no = other.mobile_no, 
			location = other.location, 
			officer_type = other.officer_type, 
			provider_no = other.provider_no, 
			comments = other.comments, 
			profile_name = other.profile_name, 
			profile_password = other.profile_password, 
			mail_client_type = other.mail_client_type, 
			calendar_code = other.calendar_code, 
			user_profile = other.user_profile, 
			security_group = other.security_group, 
			case_mgr = other.case_mgr, 
			class_name = other.class_name, 
			centre_name = other.centre_name, 
			div_name = other.div_name, 
			dep_name = other.dep_name, 
			request_count = other.request_count, 
			action_count = other.action_count
		};
	}

	/// <summary>
	/// Rebuilds a c__officer_details from the flat form, starting from a new instance and wrapping
	/// each string back into a PBString and each int into a PBLong.
	/// </summary>
	public static implicit operator c__officer_details (c__officer_details_unicode other)
	{
		c__officer_details s = new c__officer_details();
		s.responsible_code = (PBString)other.responsible_code;
		s.surname = (PBString)other.surname;
		s.given_names = (PBString)other.given_names;
		s.telephone = (PBString)other.telephone;
		s.supervisor_code = (PBString)other.supervisor_code;
		s.user_id = (PBString)other.user_id;
		s.mail_id = (PBString)other.mail_id;
		s.group_code = (PBString)other.group_code;
		s.status_ind = (PBString)other.status_ind;
		s.other_officer = (PBString)other.other_officer;
		s.terminate_ind = (PBString)other.terminate_ind;
		s.fax_no = (PBString)other.fax_no;
		s.level_no = (PBString)other.level_no;
		s.div_code = (PBString)other.div_code;
		s.dep_code = (PBString)other.dep_code;
		s.default_printer = (PBString)other.default_printer;
		s.mobile_no = (PBString)other.mobile_no;
		s.location = (PBString)other.location;
		s.officer_type = (PBString)other.officer_type;
		s.provider_no = (PBString)other.provider_no;
		s.comments = (PBString)other.comments;
		s.profile_name = (PBString)other.profile_name;
		s.profile_password = (PBString)other.profile_password;
		s.mail_client_type = (PBString)other.mail_client_type;
		s.calendar_code = (PBString)other.calendar_code;
		s.user_profile = (PBString)other.user_profile;
		s.security_group = (PBString)other.security_group;
		s.case_mgr = (PBString)other.case_mgr;
		s.class_name = (PBString)other.class_name;
		s.centre_name = (PBString)other.centre_name;
		s.div_name = (PBString)other.div_name;
		s.dep_name = (PBString)other.dep_name;
		// For example, a request_count of 3 read back from native code becomes a PBLong holding 3.
		s.request_count = (PBLong)other.request_count;
		s.action_count = (PBLong)other.action_count;
		return s;
	}
}
