/*
 * Mirrors the field set of c__action_reqd_details in two flat structs whose memory layout is fixed
 * for native marshalling. One struct marshals its strings as ANSI, the other as UTF-16. Each
 * struct carries a pair of implicit operators, so a c__action_reqd_details can be assigned to
 * either struct and back without a visible cast. The operators copy field by field by name, so the
 * order of those assignments has no effect. The order of the field declarations, however, sets the
 * native layout. The two structs, their four operators and c__action_reqd_details must therefore
 * change together whenever a field is added, removed or renamed.
 */
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

/// <summary>
/// Sequential layout places the fields in memory in declaration order, and Pack = 1 adds no
/// padding, so each field's offset is the sum of the sizes before it. CharSet.Ansi makes each
/// string field marshal as a pointer to a null-terminated ANSI string. For example, with 8-byte
/// pointers the nine leading strings fill offsets 0 to 71 and the four ints occupy 72 to 87; with
/// 4-byte pointers the ints occupy 36 to 51. Inserting or moving any field shifts every later
/// offset.
/// </summary>
[StructLayout (LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
public struct c__action_reqd_details_ansi
{
	/// <summary>
	/// The nine leading string fields are copied unchanged by both operators. A null here stays
	/// null and marshals as a null pointer.
	/// </summary>
	public string service_code;
	public string request_code;
	public string function_code;
	public string assign_code;
	public string assign_name;
	public string priority_code;
	public string action_format;
	public string active_ind;
	public string escalation_ind;
	/// <summary>
	/// These four int fields sit between string blocks. Under Pack = 1, their position, not just
	/// their type, decides where the following strings begin.
	/// </summary>
	public int if_over_days;
	public int if_over_hrs;
	public int if_under_days;
	public int if_under_hrs;
	/// <summary>
	/// Fifteen string fields in three groups of five (over_, under_, atime_). Each group uses the
	/// same act, res, sup, inp, oth suffixes in the same order.
	/// </summary>
	public string over_act_off;
	public string over_res_off;
	public string over_sup_off;
	public string over_inp_off;
	public string over_oth_off;
	public string under_act_off;
	public string under_res_off;
	public string under_sup_off;
	public string under_inp_off;
	public string under_oth_off;
	public string atime_act_off;
	public string atime_res_off;
	public string atime_sup_off;
	public string atime_inp_off;
	public string atime_oth_off;
	/// <summary>
	/// One log field per group above, in the same over, under, atime order.
	/// </summary>
	public string over_log;
	public string under_log;
	public string atime_log;
	/// <summary>
	/// The esc1 level holds only its two priority fields. Levels esc2 through esc5 below each
	/// repeat the same eleven-field block: five _off strings, log, esc_ind, two ints for days and
	/// hours, then up_priority and priority.
	/// </summary>
	public string esc1_up_priority;
	public string esc1_priority;
	public string esc2_act_off;
	public string esc2_res_off;
	public string esc2_sup_off;
	public string esc2_inp_off;
	public string esc2_oth_off;
	public string esc2_log;
	public string esc2_esc_ind;
	/// <summary>
	/// Like the earlier int block, these two ints fix where esc2_up_priority begins in memory. The
	/// same holds for the int pair in each later level.
	/// </summary>
	public int esc2_over_days;
	public int esc2_over_hrs;
	public string esc2_up_priority;
	public string esc2_priority;
	public string esc3_act_off;
	public string esc3_res_off;
	public string esc3_sup_off;
	public string esc3_inp_off;
	public string esc3_oth_off;
	public string esc3_log;
	public string esc3_esc_ind;
	public int esc3_over_days;
	public int esc3_over_hrs;
	public string esc3_up_priority;
	public string esc3_priority;
	public string esc4_act_off;
	public string esc4_res_off;
	public string esc4_sup_off;
	public string esc4_inp_off;
	public string esc4_oth_off;
	public string esc4_log;
	public string esc4_esc_ind;
	public int esc4_over_days;
	public int esc4_over_hrs;
	public string esc4_up_priority;
	public string esc4_priority;
	public string esc5_act_off;
	public string esc5_res_off;
	public string esc5_sup_off;
	public string esc5_inp_off;
	public string esc5_oth_off;
	public string esc5_log;
	public string esc5_esc_ind;
	public int esc5_over_days;
	public int esc5_over_hrs;
	public string esc5_up_priority;
	public string esc5_priority;
	/// <summary>
	/// Being the last field, allow_man_ind is the only one that can be appended after or removed
	/// without shifting any earlier offset.
	/// </summary>
	public string allow_man_ind;
	/// <summary>
	/// Builds a new struct and copies every declared field from the source by name. Because the
	/// result is a value type, the caller receives its own copy. A field left out of this list
	/// would keep its default of null or 0 and marshal as a null pointer or zero.
	/// </summary>
	public static implicit operator c__action_reqd_details_ansi(c__action_reqd_details other)
	{
		// new on a struct starts every string at null and every int at 0 before the copying below.
		c__action_reqd_details_ansi ret = new c__action_reqd_details_ansi();
		ret.service_code = other.service_code;
		ret.request_code = other.request_code;
		ret.function_code = other.function_code;
		ret.assign_code = other.assign_code;
		ret.assign_name = other.assign_name;
		ret.priority_code = other.priority_code;
		ret.action_format = other.action_format;
		ret.active_ind = other.active_ind;
		ret.escalation_ind = other.escalation_ind;
		// Int values pass through as they are, with no range check, so a negative or very large
		// day or hour count reaches the struct unchanged.
		ret.if_over_days = other.if_over_days;
		ret.if_over_hrs = other.if_over_hrs;
		ret.if_under_days = other.if_under_days;
		ret.if_under_hrs = other.if_under_hrs;
		ret.over_act_off = other.over_act_off;
		ret.over_res_off = other.over_res_off;
		ret.over_sup_off = other.over_sup_off;
		ret.over_inp_off = other.over_inp_off;
		ret.over_oth_off = other.over_oth_off;
		ret.under_act_off = other.under_act_off;
		ret.under_res_off = other.under_res_off;
		ret.under_sup_off = other.under_sup_off;
		ret.under_inp_off = other.under_inp_off;
		ret.under_oth_off = other.under_oth_off;
		ret.atime_act_off = other.atime_act_off;
		ret.atime_res_off = other.atime_res_off;
		ret.atime_sup_off = other.atime_sup_off;
		ret.atime_inp_off = other.atime_inp_off;
		ret.atime_oth_off = other.atime_oth_off;
		ret.over_log = other.over_log;
		ret.under_log = other.under_log;
		ret.atime_log = other.atime_log;
		ret.esc1_up_priority = other.esc1_up_priority;
		ret.esc1_priority = other.esc1_priority;
		ret.esc2_act_off = other.esc2_act_off;
		ret.esc2_res_off = other.esc2_res_off;
		ret.esc2_sup_off = other.esc2_sup_off;
		ret.esc2_inp_off = other.esc2_inp_off;
		ret.esc2_oth_off = other.esc2_oth_off;
		ret.esc2_log = other.esc2_log;
		ret.esc2_esc_ind = other.esc2_esc_ind;
		ret.esc2_over_days = other.esc2_over_days;
		ret.esc2_over_hrs = other.esc2_over_hrs;
		ret.esc2_up_priority = other.esc2_up_priority;
		ret.esc2_priority = other.esc2_priority;
		ret.esc3_act_off = other.esc3_act_off;
		ret.esc3_res_off = other.esc3_res_off;
		ret.esc3_sup_off = other.esc3_sup_off;
		ret.esc3_inp_off = other.esc3_inp_off;
		ret.esc3_oth_off = other.esc3_oth_off;
		ret.esc3_log = other.esc3_log;
		ret.esc3_esc_ind = other.esc3_esc_ind;
		ret.esc3_over_days = other.esc3_over_days;
		ret.esc3_over_hrs = other.esc3_over_hrs;
		ret.esc3_up_priority = other.esc3_up_priority;
		ret.esc3_priority = other.esc3_priority;
		ret.esc4_act_off = other.esc4_act_off;
		ret.esc4_res_off = other.esc4_res_off;
		ret.esc4_sup_off = other.esc4_sup_off;
		ret.esc4_inp_off = other.esc4_inp_off;
		ret.esc4_oth_off = other.esc4_oth_off;
		ret.esc4_log = other.esc4_log;
		ret.esc4_esc_ind = other.esc4_esc_ind;
		ret.esc4_over_days = other.esc4_over_days;
		ret.esc4_over_hrs = other.esc4_over_hrs;
		ret.esc4_up_priority = other.esc4_up_priority;
		ret.esc4_priority = other.esc4_priority;
		ret.esc5_act_off = other.esc5_act_off;
		ret.esc5_res_off = other.esc5_res_off;
		ret.esc5_sup_off = other.esc5_sup_off;
		ret.esc5_inp_off = other.esc5_inp_off;
		ret.esc5_oth_off = other.esc5_oth_off;
		ret.esc5_log = other.esc5_log;
		ret.esc5_esc_ind = other.esc5_esc_ind;
		ret.esc5_over_days = other.esc5_over_days;
		ret.esc5_over_hrs = other.esc5_over_hrs;
		ret.esc5_up_priority = other.esc5_up_priority;
		ret.esc5_priority = other.esc5_priority;
		ret.allow_man_ind = other.allow_man_ind;
		return ret;
	}
	/// <summary>
	/// Works in the reverse direction. It creates a c__action_reqd_details with its parameterless
	/// constructor and overwrites each field from the struct, so a field the struct does not
	/// declare keeps whatever that constructor gave it. Since the conversion is implicit, an
	/// assignment between the two types silently runs this whole copy.
	/// </summary>
	public static implicit operator c__action_reqd_details(c__action_reqd_details_ansi other)
	{
		// Each call allocates a fresh object, so changes made through the result never reach the
		// struct it came from.
		c__action_reqd_details ret = new c__action_reqd_details();
		ret.service_code = other.service_code;
		ret.request_code = other.request_code;
		ret.function_code = other.function_code;
		ret.assign_code = other.assign_code;
		ret.assign_name = other.assign_name;
		ret.priority_code = other.priority_code;
		ret.action_format = other.action_format;
		ret.active_ind = other.active_ind;
		ret.escalation_ind = other.escalation_ind;
		ret.if_over_days = other.if_over_days;
		ret.if_over_hrs = other.if_over_hrs;
		ret.if_under_days = other.if_under_days;
		ret.if_under_hrs = other.if_under_hrs;
		ret.over_act_off = other.over_act_off;
		ret.over_res_off = other.over_res_off;
		ret.over_sup_off = other.over_sup_off;
		ret.over_inp_off = other.over_inp_off;
		ret.over_oth_off = other.over_oth_off;
		ret.under_act_off = other.under_act_off;
		ret.under_res_off = other.under_res_off;
		ret.under_sup_off = other.under_sup_off;
		ret.under_inp_off = other.under_inp_off;
		ret.under_oth_off = other.under_oth_off;
		ret.atime_act_off = other.atime_act_off;
		ret.atime_res_off = other.atime_res_off;
		ret.atime_sup_off = other.atime_sup_off;
		ret.atime_inp_off = other.atime_inp_off;
		ret.atime_oth_off = other.atime_oth_off;
		ret.over_log = other.over_log;
		ret.under_log = other.under_log;
		ret.atime_log = other.atime_log;
		ret.esc1_up_priority = other.esc1_up_priority;
		ret.esc1_priority = other.esc1_priority;
		ret.esc2_act_off = other.esc2_act_off;
		ret.esc2_res_off = other.esc2_res_off;
		ret.esc2_sup_off = other.esc2_sup_off;
		ret.esc2_inp_off = other.esc2_inp_off;
		ret.esc2_oth_off = other.esc2_oth_off;
		ret.esc2_log = other.esc2_log;
		ret.esc2_esc_ind = other.esc2_esc_ind;
		ret.esc2_over_days = other.esc2_over_days;
		ret.esc2_over_hrs = other.esc2_over_hrs;
		ret.esc2_up_priority = other.esc2_up_priority;
		ret.esc2_priority = other.esc2_priority;
		ret.esc3_act_off = other.esc3_act_off;
		ret.esc3_res_off = other.esc3_res_off;
		ret.esc3_sup_off = other.esc3_sup_off;
		ret.esc3_inp_off = other.esc3_inp_off;
		ret.esc3_oth_off = other.esc3_oth_off;
		ret.esc3_log = other.esc3_log;
		ret.esc3_esc_ind = other.esc3_esc_ind;
		ret.esc3_over_days = other.esc3_over_days;
		ret.esc3_over_hrs = other.esc3_over_hrs;
		ret.esc3_up_priority = other.esc3_up_priority;
		ret.esc3_priority = other.esc3_priority;
		ret.esc4_act_off = other.esc4_act_off;
		ret.esc4_res_off = other.esc4_res_off;
		ret.esc4_sup_off = other.esc4_sup_off;
		ret.esc4_inp_off = other.esc4_inp_off;
		ret.esc4_oth_off = other.esc4_oth_off;
		ret.esc4_log = other.esc4_log;
		ret.esc4_esc_ind = other.esc4_esc_ind;
		ret.esc4_over_days = other.esc4_over_days;
		ret.esc4_over_hrs = other.esc4_over_hrs;
		ret.esc4_up_priority = other.esc4_up_priority;
		ret.esc4_priority = other.esc4_priority;
		ret.esc5_act_off = other.esc5_act_off;
		ret.esc5_res_off = other.esc5_res_off;
		ret.esc5_sup_off = other.esc5_sup_off;
		ret.esc5_inp_off = other.esc5_inp_off;
		ret.esc5_oth_off = other.esc5_oth_off;
		ret.esc5_log = other.esc5_log;
		ret.esc5_esc_ind = other.esc5_esc_ind;
		ret.esc5_over_days = other.esc5_over_days;
		ret.esc5_over_hrs = other.esc5_over_hrs;
		ret.esc5_up_priority = other.esc5_up_priority;
		ret.esc5_priority = other.esc5_priority;
		ret.allow_man_ind = other.allow_man_ind;
		return ret;
	}
}
/// <summary>
/// Has the same fields in the same order as the ANSI struct. CharSet.Unicode instead marshals each
/// string field as a pointer to a null-terminated UTF-16 string, so characters outside the ANSI
/// code page survive marshalling. Only the pointed-to text differs, not the pointer size, so every
/// offset matches the ANSI struct: the four ints again start at offset 72 with 8-byte pointers.
/// </summary>
[StructLayout (LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
public struct c__action_reqd_details_unicode
{
	/// <summary>
	/// Keeping this order identical to c__action_reqd_details_ansi keeps the offsets of the two
	/// structs interchangeable.
	/// </summary>
	public string service_code;
	public string request_code;
	public string function_code;
	public string assign_code;
	public string assign_name;
	public string priority_code;
	public string action_format;
	public string active_ind;
	public string escalation_ind;
	/// <summary>
	/// Int fields are unaffected by CharSet; they marshal as four bytes in either struct.
	/// </summary>
	public int if_over_days;
	public int if_over_hrs;
	public int if_under_days;
	public int if_under_hrs;
	public string over_act_off;
	public string over_res_off;
	public string over_sup_off;
	public string over_inp_off;
	public string over_oth_off;
	public string under_act_off;
	public string under_res_off;
	public string under_sup_off;
	public string under_inp_off;
	public string under_oth_off;
	public string atime_act_off;
	public string atime_res_off;
	public string atime_sup_off;
	public string atime_inp_off;
	public string atime_oth_off;
	public string over_log;
	public string under_log;
	public string atime_log;
	public string esc1_up_priority;
	public string esc1_priority;
	/// <summary>
	/// Each escalation block here must keep the same eleven-field order as its counterpart in the
	/// ANSI struct.
	/// </summary>
	public string esc2_act_off;
	public string esc2_res_off;
	public string esc2_sup_off;
	public string esc2_inp_off;
	public string esc2_oth_off;
	public string esc2_log;
	public string esc2_esc_ind;
	public int esc2_over_days;
	public int esc2_over_hrs;
	public string esc2_up_priority;
	public string esc2_priority;
	public string esc3_act_off;
	public string esc3_res_off;
	public string esc3_sup_off;
	public string esc3_inp_off;
	public string esc3_oth_off;
	public string esc3_log;
	public string esc3_esc_ind;
	public int esc3_over_days;
	public int esc3_over_hrs;
	public string esc3_up_priority;
	public string esc3_priority;
	public string esc4_act_off;
	public string esc4_res_off;
	public string esc4_sup_off;
	public string esc4_inp_off;
	public string esc4_oth_off;
	public string esc4_log;
	public string esc4_esc_ind;
	public int esc4_over_days;
	public int esc4_over_hrs;
	public string esc4_up_priority;
	public string esc4_priority;
	public string esc5_act_off;
	public string esc5_res_off;
	public string esc5_sup_off;
	public string esc5_inp_off;
	public string esc5_oth_off;
	public string esc5_log;
	public string esc5_esc_ind;
	public int esc5_over_days;
	public int esc5_over_hrs;
	public string esc5_up_priority;
	public string esc5_priority;
	/// <summary>
	/// Also the final field here, so appending after it leaves every earlier offset unchanged.
	/// </summary>
	public string allow_man_ind;
	/// <summary>
	/// Copies every field, exactly as the ANSI operator does. The two structs differ only when the
	/// runtime marshals their strings.
	/// </summary>
	public static implicit operator c__action_reqd_details_unicode(c__action_reqd_details other)
	{
		// Starts from all-null strings and zero ints, like the ANSI version.
		c__action_reqd_details_unicode ret = new c__action_reqd_details_unicode();
		ret.service_code = other.service_code;
		ret.request_code = other.request_code;
		ret.function_code = other.function_code;
		ret.assign_code = other.assign_code;
		ret.assign_name = other.assign_name;
		ret.priority_code = other.priority_code;
		ret.action_format = other.action_format;
		ret.active_ind = other.active_ind;
		ret.escalation_ind = other.escalation_ind;
		ret.if_over_days = other.if_over_days;
		ret.if_over_hrs = other.if_over_hrs;
		ret.if_under_days = other.if_under_days;
		ret.if_under_hrs = other.if_under_hrs;
		ret.over_act_off = other.over_act_off;
		ret.over_res_off = other.over_res_off;
		ret.over_sup_off = other.over_sup_off;
		ret.over_inp_off = other.over_inp_off;
		ret.over_oth_off = other.over_oth_off;
		ret.under_act_off = other.under_act_off;
		ret.under_res_off = other.under_res_off;
		ret.under_sup_off = other.under_sup_off;
		ret.under_inp_off = other.under_inp_off;
		ret.under_oth_off = other.under_oth_off;
		ret.atime_act_off = other.atime_act_off;
		ret.atime_res_off = other.atime_res_off;
		ret.atime_sup_off = other.atime_sup_off;
		ret.atime_inp_off = other.atime_inp_off;
		ret.atime_oth_off = other.atime_oth_off;
		ret.over_log = other.over_log;
		ret.under_log = other.under_log;
		ret.atime_log = other.atime_log;
		ret.esc1_up_priority = other.esc1_up_priority;
		ret.esc1_priority = other.esc1_priority;
		ret.esc2_act_off = other.esc2_act_off;
		ret.esc2_res_off = other.esc2_res_off;
		ret.esc2_sup_off = other.esc2_sup_off;
		ret.esc2_inp_off = other.esc2_inp_off;
		ret.esc2_oth_off = other.esc2_oth_off;
		ret.esc2_log = other.esc2_log;
		ret.esc2_esc_ind = other.esc2_esc_ind;
		ret.esc2_over_days = other.esc2_over_days;
		ret.esc2_over_hrs = other.esc2_over_hrs;
		ret.esc2_up_priority = other.esc2_up_priority;
		ret.esc2_priority = other.esc2_priority;
		ret.esc3_act_off = other.esc3_act_off;
		ret.esc3_res_off = other.esc3_res_off;
		ret.esc3_sup_off = other.esc3_sup_off;
		ret.esc3_inp_off = other.esc3_inp_off;
		ret.esc3_oth_off = other.esc3_oth_off;
		ret.esc3_log = other.esc3_log;
		ret.esc3_esc_ind = other.esc3_esc_ind;
		ret.esc3_over_days = other.esc3_over_days;
		ret.esc3_over_hrs = other.esc3_over_hrs;
		ret.esc3_up_priority = other.esc3_up_priority;
		ret.esc3_priority = other.esc3_priority;
		ret.esc4_act_off = other.esc4_act_off;
		ret.esc4_res_off = other.esc4_res_off;
		ret.esc4_sup_off = other.esc4_sup_off;
		ret.esc4_inp_off = other.esc4_inp_off;
		ret.esc4_oth_off = other.esc4_oth_off;
		ret.esc4_log = other.esc4_log;
		ret.esc4_esc_ind = other.esc4_esc_ind;
		ret.esc4_over_days = other.esc4_over_days;
		ret.esc4_over_hrs = other.esc4_over_hrs;
		ret.esc4_up_priority = other.esc4_up_priority;
		ret.esc4_priority = other.esc4_priority;
		ret.esc5_act_off = other.esc5_act_off;
		ret.esc5_res_off = other.esc5_res_off;
		ret.esc5_sup_off = other.esc5_sup_off;
		ret.esc5_inp_off = other.esc5_inp_off;
		ret.esc5_oth_off = other.esc5_oth_off;
		ret.esc5_log = other.esc5_log;
		ret.esc5_esc_ind = other.esc5_esc_ind;
		ret.esc5_over_days = other.esc5_over_days;
		ret.esc5_over_hrs = other.esc5_over_hrs;
		ret.esc5_up_priority = other.esc5_up_priority;
		ret.esc5_priority = other.esc5_priority;
		ret.allow_man_ind = other.allow_man_ind;
		return ret;
	}
	/// <summary>
	/// Builds a new c__action_reqd_details from the UTF-16 struct. No encoding happens here;
	/// conversion between encodings takes place only during marshalling.
	/// </summary>
	public static implicit operator c__action_reqd_details(c__action_reqd_details_unicode other)
	{
		// A fresh object per call, so the struct and the result never share state afterwards.
		c__action_reqd_details ret = new c__action_reqd_details();
		ret.service_code = other.service_code;
		ret.request_code = other.request_code;
		ret.function_code = other.function_code;
		ret.assign_code = other.assign_code;
		ret.assign_name = other.assign_name;
		ret.priority_code = other.priority_code;
		ret.action_format = other.action_format;
		ret.active_ind = other.active_ind;
		ret.escalation_ind = other.escalation_ind;
		ret.if_over_days = other.if_over_days;
		ret.if_over_hrs = other.if_over_hrs;
		ret.if_under_days = other.if_under_days;
		ret.if_under_hrs = other.if_under_hrs;
		ret.over_act_off = other.over_act_off;
		ret.over_res_off = other.over_res_off;
		ret.over_sup_off = other.over_sup_off;
		ret.over_inp_off = other.over_inp_off;
		ret.over_oth_off = other.over_oth_off;
		ret.under_act_off = other.under_act_off;
		ret.under_res_off = other.under_res_off;
		ret.under_sup_off = other.under_sup_off;
		ret.under_inp_off = other.under_inp_off;
		ret.under_oth_off = other.under_oth_off;
		ret.atime_act_off = other.atime_act_off;
		ret.atime_res_off = other.atime_res_off;
		ret.atime_sup_off = other.atime_sup_off;
		ret.atime_inp_off = other.atime_inp_off;
		ret.atime_oth_off = other.atime_oth_off;
		ret.over_log = other.over_log;
		ret.under_log = other.under_log;
		ret.atime_log = other.atime_log;
		ret.esc1_up_priority = other.esc1_up_priority;
		ret.esc1_priority = other.esc1_priority;
		ret.esc2_act_off = other.esc2_act_off;
		ret.esc2_res_off = other.esc2_res_off;
		ret.esc2_sup_off = other.esc2_sup_off;
		ret.esc2_inp_off = other.esc2_inp_off;
		ret.esc2_oth_off = other.esc2_oth_off;
		ret.esc2_log = other.esc2_log;
		ret.esc2_esc_ind = other.esc2_esc_ind;
		ret.esc2_over_days = other.esc2_over_days;
		ret.esc2_over_hrs = other.esc2_over_hrs;
		ret.esc2_up_priority = other.esc2_up_priority;
		ret.esc2_priority = other.esc2_priority;
		ret.esc3_act_off = other.esc3_act_off;
		ret.esc3_res_off = other.esc3_res_off;
		ret.esc3_sup_off = other.esc3_sup_off;
		ret.esc3_inp_off = other.esc3_inp_off;
		ret.esc3_oth_off = other.esc3_oth_off;
		ret.esc3_log = other.esc3_log;
		ret.esc3_esc_ind = other.esc3_esc_ind;
		ret.esc3_over_days = other.esc3_over_days;
		ret.esc3_over_hrs = other.esc3_over_hrs;
		ret.esc3_up_priority = other.esc3_up_priority;
		ret.esc3_priority = other.esc3_priority;
		ret.esc4_act_off = other.esc4_act_off;
		ret.esc4_res_off = other.esc4_res_off;
		ret.esc4_sup_off = other.esc4_sup_off;
		ret.esc4_inp_off = other.esc4_inp_off;
		ret.esc4_oth_off = other.esc4_oth_off;
		ret.esc4_log = other.esc4_log;
		ret.esc4_esc_ind = other.esc4_esc_ind;
		ret.esc4_over_days = other.esc4_over_days;
		ret.esc4_over_hrs = other.esc4_over_hrs;
		ret.esc4_up_priority = other.esc4_up_priority;
		ret.esc4_priority = other.esc4_priority;
		ret.esc5_act_off = other.esc5_act_off;
		ret.esc5_res_off = other.esc5_res_off;
		ret.esc5_sup_off = other.esc5_sup_off;
		ret.esc5_inp_off = other.esc5_inp_off;
		ret.esc5_oth_off = other.esc5_oth_off;
		ret.esc5_log = other.esc5_log;
		ret.esc5_esc_ind = other.esc5_esc_ind;
		ret.esc5_over_days = other.esc5_over_days;
		ret.esc5_over_hrs = other.esc5_over_hrs;
		ret.esc5_up_priority = other.esc5_up_priority;
		ret.esc5_priority = other.esc5_priority;
		ret.allow_man_ind = other.allow_man_ind;
		return ret;
	}
}
