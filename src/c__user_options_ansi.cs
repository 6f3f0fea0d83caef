/*
 * Mirrors c__user_options as a plain value type laid out for native interop, using .NET string and
 * int fields in place of PBString and PBLong, and converts implicitly in both directions. It
 * carries 39 of the 40 structure fields. The nested user_disp array has no counterpart, so a round
 * trip through this struct loses it. Conversion into the struct casts each field in turn, and
 * conversion back creates a new c__user_options and sets each field.
 */
using Sybase.PowerBuilder;
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout keeps the fields in declaration order in native memory, and Pack=1 removes
/// padding between them. No CharSet is given, so the default Ansi applies and each string is
/// marshalled as a pointer to an ANSI character string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
public struct c__user_options_ansi
{
   public string double_click_open;
   public string name_format;
   public string status_format;
   public string new_mail_ind;
   public string new_if_i_add;
   public string new_if_assigned;
   /// <summary>
   /// The int fields correspond to the PBLong members of c__user_options, and they are filled with
   /// an (int) cast.
   /// </summary>
   public int new_filter_no;
   public string ass_mail_id;
   public string ass_if_i_ass;
   public int ass_filter_no;
   public string esc_mail_ind;
   public string esc_if_i_ass;
   public int esc_filter_no;
   public string grey_closed;
   public string start_window;
   public string centre_code;
   public string show_tooltips;
   public string received_code;
   public string responsible_code;
   public string surname;
   public string given_name;
   public string telephone;
   public string supervisor_code;
   public string user_id;
   public string mail_client_type;
   public string mail_id;
   public string class_code;
   public string status_ind;
   public string other_officer;
   public string terminate_ind;
   public string level_no;
   public string div_code;
   public string dep_code;
   public string provider_no;
   public string security_group;
   public string fax_no;
   public string mobile_no;
   /// <summary>
   /// ws_message follows mobile_no directly because user_disp is skipped; since layout is
   /// sequential, reordering any field here changes the native layout.
   /// </summary>
   public string ws_message;
   public int ws_status;
   /// <summary>
   /// This operator is implicit, so it runs wherever a c__user_options is supplied where this
   /// struct is expected; user_disp is never read. ret is declared without new, which C# accepts
   /// only because every field is assigned before the return, so a newly added field must also be
   /// assigned here.
   /// </summary>
   public static implicit operator c__user_options_ansi(c__user_options other)
   {
      c__user_options_ansi ret;
      ret.double_click_open = (string)other.double_click_open;
      ret.name_format = (string)other.name_format;
      ret.status_format = (string)other.status_format;
      ret.new_mail_ind = (string)other.new_mail_ind;
      ret.new_if_i_add = (string)other.new_if_i_add;
      ret.new_if_assigned = (string)other.new_if_assigned;
      ret.new_filter_no = (int)other.new_filter_no;
      ret.ass_mail_id = (string)other.ass_mail_id;
      ret.ass_if_i_ass = (string)other.ass_if_i_ass;
      ret.ass_filter_no = (int)other.ass_filter_no;
      ret.esc_mail_ind = (string)other.esc_mail_ind;
      ret.esc_if_i_ass = (string)other.esc_if_i_ass;
      ret.esc_filter_no = (int)other.esc_filter_no;
      ret.grey_closed = (string)other.grey_closed;
      ret.start_window = (string)other.start_window;
      ret.centre_code = (string)other.centre_code;
      ret.show_tooltips = (string)other.show_tooltips;
      ret.received_code = (string)other.received_code;
      ret.responsible_code = (string)other.responsible_code;
      ret.surname = (string)other.surname;
      ret.given_name = (string)other.given_name;
      ret.telephone = (string)other.telephone;
      ret.supervisor_code = (string)other.supervisor_code;
      ret.user_id = (string)other.user_id;
      ret.mail_client_type = (string)other.mail_client_type;
      ret.mail_id = (string)other.mail_id;
      ret.class_code = (string)other.class_code;
      ret.status_ind = (string)other.status_ind;
      ret.other_officer = (string)other.other_officer;
      ret.terminate_ind = (string)other.terminate_ind;
      ret.level_no = (string)other.level_no;
      ret.div_code = (string)other.div_code;
      ret.dep_code = (string)other.dep_code;
      ret.provider_no = (string)other.provider_no;
      ret.security_group = (string)other.security_group;
      ret.fax_no = (string)other.fax_no;
      ret.mobile_no = (string)other.mobile_no;
      ret.ws_message = (string)other.ws_message;
      ret.ws_status = (int)other.ws_status;
      return ret;
   }
   /// <summary>
   /// Builds a fresh c__user_options instead of updating an existing one, so user_disp comes back
   /// as the empty array from its field initializer rather than the caller's original entries.
   /// </summary>
   public static implicit operator c__user_options(c__user_options_ansi other)
   {
      c__user_options ret = new c__user_options();
      ret.double_click_open = (PBString)other.double_click_open;
      ret.name_format = (PBString)other.name_format;
      ret.status_format = (PBString)other.status_format;
      ret.new_mail_ind = (PBString)other.new_mail_ind;
      ret.new_if_i_add = (PBString)other.new_if_i_add;
      ret.new_if_assigned = (PBString)other.new_if_assigned;
      ret.new_filter_no = (PBLong)other.new_filter_no;
      ret.ass_mail_id = (PBString)other.ass_mail_id;
      ret.ass_if_i_ass = (PBString)other.ass_if_i_ass;
      ret.ass_filter_no = (PBLong)other.ass_filter_no;
      ret.esc_mail_ind = (PBString)other.esc_mail_ind;
      ret.esc_if_i_ass = (PBString)other.esc_if_i_ass;
      ret.esc_filter_no = (PBLong)other.esc_filter_no;
      ret.grey_closed = (PBString)other.grey_closed;
      ret.start_window = (PBString)other.start_window;
      ret.centre_code = (PBString)other.centre_code;
      ret.show_tooltips = (PBString)other.show_tooltips;
      ret.received_code = (PBString)other.received_code;
      ret.responsible_code = (PBString)other.responsible_code;
      ret.surname = (PBString)other.surname;
      ret.given_name = (PBString)other.given_name;
      ret.telephone = (PBString)other.telephone;
      ret.supervisor_code = (PBString)other.supervisor_code;
      ret.user_id = (PBString)other.user_id;
      ret.mail_client_type = (PBString)other.mail_client_type;
      ret.mail_id = (PBString)other.mail_id;
      ret.class_code = (PBString)other.class_code;
      ret.status_ind = (PBString)other.status_ind;
      ret.other_officer = (PBString)other.other_officer;
      ret.terminate_ind = (PBString)other.terminate_ind;
      ret.level_no = (PBString)other.level_no;
      ret.div_code = (PBString)other.div_code;
      ret.dep_code = (PBString)other.dep_code;
      ret.provider_no = (PBString)other.provider_no;
      ret.security_group = (PBString)other.security_group;
      ret.fax_no = (PBString)other.fax_no;
      ret.mobile_no = (PBString)other.mobile_no;
      ret.ws_message = (PBString)other.ws_message;
      ret.ws_status = (PBLong)other.ws_status;
      return ret;
   }
}
