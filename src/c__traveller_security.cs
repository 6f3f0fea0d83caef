/*
 * Holds one PowerBuilder structure of 49 values: 48 PBString fields, plus one PBLong field,
 * ws_status, that sits between the string fields. Three members must keep these fields in one
 * shared order. Clone copies every field onto the base clone. The explicit conversion from PBAny
 * rebuilds the structure from an unbounded array by position, and ToUnboundedAnyArray writes the
 * fields out in that same order. Adding, removing or reordering a field means changing the
 * declarations, Clone, the conversion indexes and the array builder together.
 */
using System.ComponentModel;
using Sybase.PowerBuilder;

/// <summary>
/// The attribute ties this class to the PowerBuilder structure named traveller_security and to the
/// library it belongs to, so the runtime can map the structure name to this type.
/// </summary>
[PBGroup("traveller_security", PBGroupType.Structure, @"c:\devt\elrilin\belnenor\talrotec.pbl")]
public class c__traveller_security : PBStructure
{
	public c__traveller_security() : base()
	{
	}

	/// <summary>
	/// Every field starts at its type's DefaultValue, so a structure built with the empty
	/// constructor holds defaults in all 49 slots until it is filled in.
	/// </summary>
	public PBString allow_action = PBString.DefaultValue;

	public PBString allow_request = PBString.DefaultValue;

	public PBString allow_search = PBString.DefaultValue;

	public PBString allow_cpwd = PBString.DefaultValue;

	public PBString view_action = PBString.DefaultValue;

	public PBString view_request = PBString.DefaultValue;

	public PBString view_name = PBString.DefaultValue;

	public PBString view_address = PBString.DefaultValue;

	public PBString view_property = PBString.DefaultValue;

	public PBString maint_attachment = PBString.DefaultValue;

	public PBString maint_comment = PBString.DefaultValue;

	public PBString maint_new_request = PBString.DefaultValue;

	public PBString maint_new_action = PBString.DefaultValue;

	public PBString maint_comp_action = PBString.DefaultValue;

	public PBString maint_reassign_action = PBString.DefaultValue;

	public PBString maint_udf = PBString.DefaultValue;

	/// <summary>
	/// ws_status is the only PBLong among the fields. Its position, 17th in declaration order, is
	/// where both the conversion and ToUnboundedAnyArray expect a long rather than a string.
	/// </summary>
	public PBLong ws_status = PBLong.DefaultValue;

	/// <summary>
	/// ws_message comes straight after ws_status and is read from position 18. The status and
	/// message pair sits in the middle of the flag fields, not at the end.
	/// </summary>
	public PBString ws_message = PBString.DefaultValue;

	public PBString maint_priority = PBString.DefaultValue;

	public PBString allow_settings = PBString.DefaultValue;

	public PBString maint_exclude = PBString.DefaultValue;

	public PBString maint_desc = PBString.DefaultValue;

	public PBString maint_recat = PBString.DefaultValue;

	public PBString maint_req_reopen = PBString.DefaultValue;

	public PBString maint_req_del = PBString.DefaultValue;

	public PBString maint_act_reopen = PBString.DefaultValue;

	public PBString maint_act_del = PBString.DefaultValue;

	public PBString maint_name_match = PBString.DefaultValue;

	public PBString view_comment = PBString.DefaultValue;

	public PBString view_attachment = PBString.DefaultValue;

	public PBString delete_comment = PBString.DefaultValue;

	public PBString delete_attachment = PBString.DefaultValue;

	public PBString view_audit = PBString.DefaultValue;

	public PBString mod_udf = PBString.DefaultValue;

	public PBString exclude_pr_name = PBString.DefaultValue;

	public PBString show_reference_no = PBString.DefaultValue;

	public PBString view_request_show_actions = PBString.DefaultValue;

	public PBString view_documents = PBString.DefaultValue;

	public PBString view_notifications = PBString.DefaultValue;

	public PBString hide_customer_details = PBString.DefaultValue;

	public PBString my_pref_centre = PBString.DefaultValue;

	public PBString my_pref_how_received = PBString.DefaultValue;

	public PBString my_pref_availability = PBString.DefaultValue;

	public PBString show_count_only = PBString.DefaultValue;

	public PBString show_request_type = PBString.DefaultValue;

	public PBString add_attach = PBString.DefaultValue;

	public PBString add_comment = PBString.DefaultValue;

	public PBString add_notification = PBString.DefaultValue;

	/// <summary>
	/// modify_name is the last field, position 49. A new field added after it would take position
	/// 50 in both the conversion and the array builder.
	/// </summary>
	public PBString modify_name = PBString.DefaultValue;

	/// <summary>
	/// Calls base.Clone to get an object of this type and then assigns each of the 49 fields from
	/// this instance. A field missing from this list keeps whatever base.Clone produced for it.
	/// </summary>
	public override object Clone()
	{
		// The cast works because base.Clone is expected to return an instance of the runtime type,
		// c__traveller_security.
		c__traveller_security copy = (c__traveller_security)base.Clone();
		copy.allow_action = this.allow_action;
		copy.allow_request = this.allow_request;
		copy.allow_search = this.allow_search;
		copy.allow_cpwd = this.allow_cpwd;
		copy.view_action = this.view_action;
		copy.view_request = this.view_request;
		copy.view_name = this.view_name;
		copy.view_address = this.view_address;
		copy.view_property = this.view_property;
		copy.maint_attachment = this.maint_attachment;
		copy.maint_comment = this.maint_comment;
		copy.maint_new_request = this.maint_new_request;
		copy.maint_new_action = this.maint_new_action;
		copy.maint_comp_action = this.maint_comp_action;
		copy.maint_reassign_action = this.maint_reassign_action;
		copy.maint_udf = this.maint_udf;
		copy.ws_status = this.ws_status;
		copy.ws_message = this.ws_message;
		copy.maint_priority = this.maint_priority;
		copy.allow_settings = this.allow_settings;
		copy.maint_exclude = this.maint_exclude;
		copy.maint_desc = this.maint_desc;
		copy.maint_recat = this.maint_recat;
		copy.maint_req_reopen = this.maint_req_reopen;
		copy.maint_req_del = this.maint_req_del;
		copy.maint_act_reopen = this.maint_act_reopen;
		copy.maint_act_del = this.maint_act_del;
		copy.maint_name_match = this.maint_name_match;
		copy.view_comment = this.view_comment;
		copy.view_attachment = this.view_attachment;
		copy.delete_comment = this.delete_comment;
		copy.delete_attachment = this.delete_attachment;
		copy.view_audit = this.view_audit;
		copy.mod_udf = this.mod_udf;
		copy.exclude_pr_name = this.exclude_pr_name;
		copy.show_reference_no = this.show_reference_no;
		copy.view_request_show_actions = this.view_request_show_actions;
		copy.view_documents = this.view_documents;
		copy.view_notifications = this.view_notifications;
		copy.hide_customer_details = this.hide_customer_details;
		copy.my_pref_centre = this.my_pref_centre;
		copy.my_pref_how_received = this.my_pref_how_received;
		copy.my_pref_availability = this.my_pref_availability;
		copy.show_count_only = this.show_count_only;
		copy.show_request_type = this.show_request_type;
		copy.add_attach = this.add_attach;
		copy.add_comment = this.add_comment;
		copy.add_notification = this.add_notification;
		copy.modify_name = this.modify_name;
		return copy;
	}

	/// <summary>
	/// Converts a PBAny in one of two ways. If it holds an unbounded array, the structure is
	/// rebuilt field by field from array positions. Otherwise the held value is cast directly to
	/// this structure type.
	/// </summary>
	public static explicit operator c__traveller_security (PBAny v)
	{
		// Checks the wrapped value rather than the PBAny itself. This decides between positional
		// unpacking and a plain cast.
		if (v.Value is PBUnboundedArray)
		{
			// Casts the PBAny v itself, not v.Value, to the array type, so this path relies on the
			// PBUnboundedArray conversion the library defines for PBAny.
			PBUnboundedArray a = (PBUnboundedArray)v;
			// Starts from a fresh instance, so every field is overwritten by the assignments below
			// and none keeps a default.
			c__traveller_security ret = new c__traveller_security();
			// Positions start at 1 and follow declaration order. For example, a[1] fills
			// allow_action, a[17] fills ws_status and a[49] fills modify_name.
			ret.allow_action = (PBString)a[1];
			ret.allow_request = (PBString)a[2];
			ret.allow_search = (PBString)a[3];
			ret.allow_cpwd = (PBString)a[4];
			ret.view_action = (PBString)a[5];
			ret.view_request = (PBString)a[6];
			ret.view_name = (PBString)a[7];
			ret.view_address = (PBString)a[8];
			ret.view_property = (PBString)a[9];
			ret.maint_attachment = (PBString)a[10];
			ret.maint_comment = (PBString)a[11];
			ret.maint_new_request = (PBString)a[12];
			ret.maint_new_action = (PBString)a[13];
			ret.maint_comp_action = (PBString)a[14];
			ret.maint_reassign_action = (PBString)a[15];
			ret.maint_udf = (PBString)a[16];
			// Only this position is cast to PBLong. An array built in another order would put a
			// string here, and the cast would not match the field.
			ret.ws_status = (PBLong)a[17];
			ret.ws_message = (PBString)a[18];
			ret.maint_priority = (PBString)a[19];
			ret.allow_settings = (PBString)a[20];
			ret.maint_exclude = (PBString)a[21];
			ret.maint_desc = (PBString)a[22];
			ret.maint_recat = (PBString)a[23];
			ret.maint_req_reopen = (PBString)a[24];
			ret.maint_req_del = (PBString)a[25];
			ret.maint_act_reopen = (PBString)a[26];
			ret.maint_act_del = (PBString)a[27];
			ret.maint_name_match = (PBString)a[28];
			ret.view_comment = (PBString)a[29];
			ret.view_attachment = (PBString)a[30];
			ret.delete_comment = (PBString)a[31];
			ret.delete_attachment = (PBString)a[32];
			ret.view_audit = (PBString)a[33];
			ret.mod_udf = (PBString)a[34];
			ret.exclude_pr_name = (PBString)a[35];
			ret.show_reference_no = (PBString)a[36];
			ret.view_request_show_actions = (PBString)a[37];
			ret.view_documents = (PBString)a[38];
			ret.view_notifications = (PBString)a[39];
			ret.hide_customer_details = (PBString)a[40];
			ret.my_pref_centre = (PBString)a[41];
			ret.my_pref_how_received = (PBString)a[42];
			ret.my_pref_availability = (PBString)a[43];
			ret.show_count_only = (PBString)a[44];
			ret.show_request_type = (PBString)a[45];
			ret.add_attach = (PBString)a[46];
			ret.add_comment = (PBString)a[47];
			ret.add_notification = (PBString)a[48];
			ret.modify_name = (PBString)a[49];
			return ret;
		}
		else
		{
			// This path expects the PBAny to already wrap a c__traveller_security. A value of any
			// other type reaches this cast unchanged.
			return (c__traveller_security)v.Value;
		}
	}

	/// <summary>
	/// Wraps each field in a new PBAny and appends it in declaration order, giving a 49-element
	/// array. Passing that array back through the explicit conversion reads the same positions and
	/// restores every field.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		// Starts from an empty array, so the element order is set entirely by the order of the Add
		// calls below.
		PBUnboundedAnyArray a = new PBUnboundedAnyArray();
		// This first Add becomes element 1, which the conversion reads into allow_action.
		a.Add(new PBAny(this.allow_action));
		a.Add(new PBAny(this.allow_request));
		a.Add(new PBAny(this.allow_search));
		a.Add(new PBAny(this.allow_cpwd));
		a.Add(new PBAny(this.view_action));
		a.Add(new PBAny(this.view_request));
		a.Add(new PBAny(this.view_name));
		a.Add(new PBAny(this.view_address));
		a.Add(new PBAny(this.view_property));
		a.Add(new PBAny(this.maint_attachment));
		a.Add(new PBAny(this.maint_comment));
		a.Add(new PBAny(this.maint_new_request));
		a.Add(new PBAny(this.maint_new_action));
		a.Add(new PBAny(this.maint_comp_action));
		a.Add(new PBAny(this.maint_reassign_action));
		a.Add(new PBAny(this.maint_udf));
		// ws_status is wrapped as a long, the 17th element, matching the PBLong cast at that
		// position in the conversion.
		a.Add(new PBAny(this.ws_status));
		a.Add(new PBAny(this.ws_message));
		a.Add(new PBAny(this.maint_priority));
		a.Add(new PBAny(this.allow_settings));
		a.Add(new PBAny(this.maint_exclude));
		a.Add(new PBAny(this.maint_desc));
		a.Add(new PBAny(this.maint_recat));
		a.Add(new PBAny(this.maint_req_reopen));
		a.Add(new PBAny(this.maint_req_del));
		a.Add(new PBAny(this.maint_act_reopen));
		a.Add(new PBAny(this.maint_act_del));
		a.Add(new PBAny(this.maint_name_match));
		a.Add(new PBAny(this.view_comment));
		a.Add(new PBAny(this.view_attachment));
		a.Add(new PBAny(this.delete_comment));
		a.Add(new PBAny(this.delete_attachment));
		a.Add(new PBAny(this.view_audit));
		a.Add(new PBAny(this.mod_udf));
		a.Add(new PBAny(this.exclude_pr_name));
		a.Add(new PBAny(this.show_reference_no));
		a.Add(new PBAny(this.view_request_show_actions));
		a.Add(new PBAny(this.view_documents));
		a.Add(new PBAny(this.view_notifications));
		a.Add(new PBAny(this.hide_customer_details));
		a.Add(new PBAny(this.my_pref_centre));
		a.Add(new PBAny(this.my_pref_how_received));
		a.Add(new PBAny(this.my_pref_availability));
		a.Add(new PBAny(this.show_count_only));
		a.Add(new PBAny(this.show_request_type));
		a.Add(new PBAny(this.add_attach));
		a.Add(new PBAny(this.add_comment));
		a.Add(new PBAny(this.add_notification));
		// modify_name is appended last as element 49, the final index the conversion reads.
		a.Add(new PBAny(this.modify_name));
		return a;
	}
}
